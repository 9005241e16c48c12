/*
 * JSON-serialized shape of a saved game: the counters, with Coffe holding the honey count, plus
 * each live sugar's local position, 0–1 color channels and physics flag.
 */
using System.Collections.Generic;

public class GameSaveData_Root
{
    public int Coffe;
    public int Level;
    public int Score;
    public int BallCount;
    public List<GameSaveData_Ball> Balls;
}

public class GameSaveData_BallPos
{
    public float x;
    public float y;
    public float z;
}

public class GameSaveData_Ball
{
    public float x;
    public float y;
    public float z;
    public float color_r;
    public float color_g;
    public float color_b;
    public bool IsEnable;
}
