using System;
using DefineType;
using UnityEngine;

namespace MiniGame
{
    // Asks the game server whether this app version must or may be updated (answer: RES_VersionCheck).
    public class Protocol_VersionCheck
    {
        private class REQ_VersionCheck
        {
            public string DeviceID;
            public string AppVersion;
        }

        public static void Request(Action<ResponseCode, string> callback)
        {
            Singleton<NetworkManager>.Instance.Request("VersionCheck", new REQ_VersionCheck() { DeviceID = Singleton<InstantDeviceID>.Instance.GetDeviceID(), AppVersion = Application.version }, callback);
        }
    }
}
