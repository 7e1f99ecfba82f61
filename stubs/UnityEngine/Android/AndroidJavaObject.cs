// Stand-in for the engine's AndroidJavaObject (UnityEngine): calls go by name, with reflection, to the C# stand-ins of the native (Java) classes.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private const BindingFlags StaticMembers = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private const BindingFlags InstanceMembers = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private readonly Type m_Class;
        private readonly object m_Object;

        internal AndroidJavaObject(Type javaClass, object javaObject)
        {
            m_Class = javaClass;
            m_Object = javaObject;
        }

        /// <summary>
        /// Calls the instance method of that name taking args.Length arguments.
        /// </summary>
        public void Call(string methodName, params object[] args)
        {
            Invoke(RequireObject(methodName), methodName, args, InstanceMembers);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            return ConvertResult<ReturnType>(Invoke(RequireObject(methodName), methodName, args, InstanceMembers));
        }

        /// <summary>
        /// Calls the static method of that name taking args.Length arguments.
        /// </summary>
        public void CallStatic(string methodName, params object[] args)
        {
            Invoke(null, methodName, args, StaticMembers);
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            return ConvertResult<ReturnType>(Invoke(null, methodName, args, StaticMembers));
        }

        /// <summary>
        /// Reads the static field (or property) of that name.
        /// </summary>
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            FieldInfo field = m_Class.GetField(fieldName, StaticMembers);
            if (field != null)
            {
                return ConvertResult<FieldType>(field.GetValue(null));
            }
            PropertyInfo property = m_Class.GetProperty(fieldName, StaticMembers);
            if (property != null && property.GetIndexParameters().Length == 0)
            {
                object value;
                try
                {
                    value = property.GetValue(null);
                }
                catch (TargetInvocationException e)
                {
                    throw Wrap(e.InnerException);
                }
                return ConvertResult<FieldType>(value);
            }
            throw new AndroidJavaException("java.lang.NoSuchFieldError: no static field with name='" + fieldName
                + "' in class " + m_Class.FullName);
        }

        internal static Type ResolveClass(string className)
        {
            string typeName = className == null ? null : className.Replace('$', '+');
            if (!string.IsNullOrEmpty(typeName))
            {
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type type = assembly.GetType(typeName, false);
                    if (type != null)
                    {
                        return type;
                    }
                }
            }
            throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
        }

        private object RequireObject(string methodName)
        {
            if (m_Object == null)
            {
                throw new AndroidJavaException("java.lang.NullPointerException: calling " + methodName + " on a null object");
            }
            return m_Object;
        }

        /// <summary>
        /// Picks the method by name and argument count (preferring one whose parameter types take
        /// the arguments as they are), unwraps AndroidJavaObject arguments and converts numbers.
        /// </summary>
        private object Invoke(object target, string methodName, object[] args, BindingFlags flags)
        {
            object[] values = (args ?? new object[0])
                .Select(a => a is AndroidJavaObject ? ((AndroidJavaObject)a).m_Object : a)
                .ToArray();
            Type type = target != null ? target.GetType() : m_Class;
            MethodInfo[] candidates = type.GetMethods(flags)
                .Where(m => m.Name == methodName && m.GetParameters().Length == values.Length)
                .ToArray();
            if (candidates.Length == 0)
            {
                throw new AndroidJavaException("java.lang.NoSuchMethodError: no " + (target == null ? "static" : "non-static")
                    + " method with name='" + methodName + "' and " + values.Length + " arguments in class " + type.FullName);
            }
            MethodInfo method = candidates.FirstOrDefault(m => Accepts(m.GetParameters(), values)) ?? candidates[0];
            ParameterInfo[] parameters = method.GetParameters();
            object[] converted = new object[values.Length];
            try
            {
                for (int i = 0; i < values.Length; i++)
                {
                    converted[i] = ConvertValue(values[i], parameters[i].ParameterType);
                }
            }
            catch (Exception e)
            {
                throw new AndroidJavaException("java.lang.NoSuchMethodError: no method with name='" + methodName
                    + "' taking these arguments in class " + type.FullName + ": " + e.Message, e);
            }
            try
            {
                return method.Invoke(target, converted);
            }
            catch (TargetInvocationException e)
            {
                throw Wrap(e.InnerException);
            }
        }

        private static bool Accepts(ParameterInfo[] parameters, object[] values)
        {
            for (int i = 0; i < parameters.Length; i++)
            {
                Type parameterType = parameters[i].ParameterType;
                if (values[i] == null)
                {
                    if (parameterType.IsValueType && Nullable.GetUnderlyingType(parameterType) == null)
                    {
                        return false;
                    }
                }
                else if (!parameterType.IsInstanceOfType(values[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private static object ConvertValue(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            return Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type);
        }

        /// <summary>
        /// An AndroidJavaObject result wraps the returned object (null stays null, as the engine
        /// gives for a null Java reference); other results are cast or converted.
        /// </summary>
        private static T ConvertResult<T>(object result)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                if (result == null)
                {
                    return default(T);
                }
                return (T)(object)new AndroidJavaObject(result.GetType(), result);
            }
            if (result == null)
            {
                return default(T);
            }
            if (result is T)
            {
                return (T)result;
            }
            try
            {
                return (T)Convert.ChangeType(result, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
            }
            catch (Exception e)
            {
                throw new AndroidJavaException("java.lang.ClassCastException: " + result.GetType().FullName
                    + " cannot be returned as " + typeof(T).FullName, e);
            }
        }

        private static AndroidJavaException Wrap(Exception inner)
        {
            return new AndroidJavaException(inner.Message, inner);
        }
    }
}
