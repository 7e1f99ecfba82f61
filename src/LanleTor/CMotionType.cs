/*
 * Integer codes for report kinds: motion 0, key 1, touch 2.
 */
using UnityEngine;

namespace LanleTor
{
    public class CMotionType
    {
        public static int REPORT_MOTION = 0;
        public static int REPORT_KEY = 1;
        public static int REPORT_TOUCH = 2;
    }
}
