namespace MiniGame
{
    /// <summary>
    /// An owned item and how many of it the player has.
    /// </summary>
    public class PData_Item
    {
        public int ItemID;
        public int Count;
    }
}
