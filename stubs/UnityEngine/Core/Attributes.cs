// Stand-in for the engine's script attributes (UnityEngine), for running the launcher's scripts off the headset.
using System;

namespace UnityEngine
{
    // Marks a private field as serialized (JsonUtility and AddComponent field setup honour it).
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    // AddComponent adds the required component type first when the object lacks it.
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }
}
