/*
 * Integer connection-state codes: connected 0 through disconnecting 3, with ERROR as -1.
 */
using UnityEngine;
namespace LanleTor
{
    public class ConnectState
    {
        public static int CONNECTED = 0;
        public static int DISCONNECTED = 1;
        public static int CONNECTING = 2;
        public static int DISCONNECTING = 3;
        public static int ERROR = -1;
    }
}
