// Stand-in for the native Android side's com.unity3d.player.UnityPlayer: the current activity and messages sent up to the engine.
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        /// <summary>
        /// Any plain object standing for the Android activity.
        /// </summary>
        public static object currentActivity = new object();

        /// <summary>
        /// Delivers a message the way the engine does: SendMessage on the named object, nothing when it is not found.
        /// </summary>
        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            GameObject target = GameObject.Find(objectName);
            if (target != null)
            {
                target.SendMessage(methodName, message);
            }
        }
    }
}
