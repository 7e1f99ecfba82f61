// Stand-in for the engine's AndroidJavaClass (UnityEngine): a Java class, here the C# class of the same full name.
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>
        /// Resolves className ("a.b.C", nested "a.b.C$D") to the C# type of that full name in the
        /// loaded assemblies; an unknown class throws AndroidJavaException.
        /// </summary>
        public AndroidJavaClass(string className) : base(ResolveClass(className), null)
        {
        }
    }
}
