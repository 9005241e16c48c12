using System;
using DefineType;

namespace MiniGame
{
    // Sends a round's score; the server keeps the device's best (answer: RES_UpdateRank).
    public class Protocol_UpdateRank
    {
        private class REQ_UpdateRank
        {
            public string DeviceID;
            public int Score;
            public int Type;
        }

        public static void Request(Action<ResponseCode, string> callback, int score, int type)
        {
            Singleton<NetworkManager>.Instance.Request("UpdateRank", new REQ_UpdateRank() { DeviceID = Singleton<InstantDeviceID>.Instance.GetDeviceID(), Score = score, Type = type }, callback);
        }
    }
}
