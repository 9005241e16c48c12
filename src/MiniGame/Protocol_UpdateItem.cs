/*
 * Request builds one body from the device ID and the stored item list, then passes it with the
 * callback, untouched, to NetworkManager.Request under the name UpdateItem.
 */
using System;
using System.Collections.Generic;
using DefineType;

namespace MiniGame
{
    // Sends the device's owned item list to the game server.
    public class Protocol_UpdateItem
    {
        private class REQ_UpdateItem
        {
            public string DeviceID;
            public List<PData_Item> ItemList;
        }

        public static void Request(Action<ResponseCode, string> callback)
        {
            Singleton<NetworkManager>.Instance.Request("UpdateItem", new REQ_UpdateItem() { DeviceID = Singleton<InstantDeviceID>.Instance.GetDeviceID(), ItemList = Singleton<LocalDataManager>.Instance.GetItemList() }, callback);
        }
    }
}
