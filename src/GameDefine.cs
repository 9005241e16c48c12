/// <summary>
/// Tag enum: None is 0 and the other values count up from 1.
/// </summary>
public class GameDefine
{
    public enum Tag
    {
        None = 0,
        Mob,
        AI,
        Player,
        OtherPlayer
    }
}
