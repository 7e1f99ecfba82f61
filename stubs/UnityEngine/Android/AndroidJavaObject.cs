// Stand-in for the engine's AndroidJavaObject, AndroidJavaClass and AndroidJavaException (UnityEngine): calls go by name, with reflection, to the C# stand-ins of the native (Java) classes.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic;

        private readonly Type m_Class;
        private readonly object m_Object;

        internal AndroidJavaObject(Type javaClass, object javaObject)
        {
            m_Class = javaClass;
            m_Object = javaObject;
        }

        public void Call(string methodName, params object[] args)
        {
            Invoke(m_Object, methodName, args, Any | BindingFlags.Instance);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            return Result<ReturnType>(Invoke(m_Object, methodName, args, Any | BindingFlags.Instance));
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            return Result<ReturnType>(Invoke(null, methodName, args, Any | BindingFlags.Static));
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            FieldInfo field = m_Class.GetField(fieldName, Any | BindingFlags.Static);
            if (field == null)
            {
                throw new AndroidJavaException("java.lang.NoSuchFieldError: " + fieldName, null);
            }
            return Result<FieldType>(field.GetValue(null));
        }

        // The method of that name and argument count; a missing method or an exception inside it throws AndroidJavaException.
        private object Invoke(object target, string methodName, object[] args, BindingFlags flags)
        {
            object[] values = args.Select(a => a is AndroidJavaObject ? ((AndroidJavaObject)a).m_Object : a).ToArray();
            // Only the name and the argument count pick the method, and the first match wins.
            // Overloads with the same count are therefore not told apart by argument types, unlike
            // Unity, which builds a JNI signature from the arguments.
            MethodInfo method = m_Class.GetMethods(flags).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == values.Length);
            if (method == null)
            {
                throw new AndroidJavaException("java.lang.NoSuchMethodError: " + methodName, null);
            }
            try
            {
                return method.Invoke(target, values);
            }
            catch (Exception e)
            {
                Exception inner = e.InnerException ?? e;
                throw new AndroidJavaException(inner.Message, inner);
            }
        }

        // An AndroidJavaObject result wraps the returned object; null stays null.
        private static T Result<T>(object result)
        {
            if (result != null && typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject(result.GetType(), result);
            }
            return result == null ? default(T) : (T)result;
        }
    }

    // Resolves a Java class name ("a.b.C", nested "a.b.C$D") to the C# type of that full name.
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(ResolveClass(className), null)
        {
        }

        private static Type ResolveClass(string className)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(className.Replace('$', '+'), false);
                if (type != null)
                {
                    return type;
                }
            }
            throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className, null);
        }
    }

    public sealed class AndroidJavaException : Exception
    {
        internal AndroidJavaException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
