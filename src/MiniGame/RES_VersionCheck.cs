namespace MiniGame
{
    // Answer of Protocol_VersionCheck. UpdateType: 1 optional update, 2 forced update.
    public class RES_VersionCheck
    {
        public bool IsUpdate;
        public int UpdateType;
        public string AppVersion;
    }
}
