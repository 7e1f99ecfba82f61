// Stand-in for the engine's AndroidJavaException (UnityEngine): a failed call into the native (Java) side.
using System;

namespace UnityEngine
{
    public sealed class AndroidJavaException : Exception
    {
        internal AndroidJavaException(string message) : base(message)
        {
        }

        internal AndroidJavaException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
