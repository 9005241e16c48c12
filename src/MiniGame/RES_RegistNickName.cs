namespace MiniGame
{
    // Answer of Protocol_RegistNickName.
    public class RES_RegistNickName
    {
        public string NickName;
    }
}
