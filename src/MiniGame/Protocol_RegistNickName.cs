using System;
using DefineType;

namespace MiniGame
{
    // Registers this device's nickname; a name another device holds answers AlreadyUser (answer: RES_RegistNickName).
    public class Protocol_RegistNickName
    {
        private class REQ_RegistNickName
        {
            public string DeviceID;
            public string NickName;
        }

        public static void Request(Action<ResponseCode, string> callback, string nickName)
        {
            Singleton<NetworkManager>.Instance.Request("RegistNickName", new REQ_RegistNickName() { DeviceID = Singleton<InstantDeviceID>.Instance.GetDeviceID(), NickName = nickName }, callback);
        }
    }
}
