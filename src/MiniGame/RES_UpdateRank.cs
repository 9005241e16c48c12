namespace MiniGame
{
    // Answer of Protocol_UpdateRank: the device's best score and its place among all devices.
    public class RES_UpdateRank
    {
        public int BestScore;
        public int Rank;
    }
}
