// Stand-in for the native Android side's com.unity3d.player.UnityPlayer: the current activity and messages sent up to the engine.
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        // Any plain object standing for the Android activity.
        public static object currentActivity = new object();

        // SendMessage on the named object, as the engine delivers it; nothing when it is not found.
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
