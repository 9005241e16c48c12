/// <summary>
/// Field-only data holders with no behavior; GameBalanceData_Balance wraps an array of
/// GameBalanceData_Balance_Item entries.
/// </summary>
public class GameBalanceData_ColorRGB_Item
{
    public int lv;
    public int chance;
    public int r;
    public int g;
    public int b;
}

public class GameBalanceData_Balance
{
    public GameBalanceData_Balance_Item[] Balance;
}

public class GameBalanceData_Balance_Item
{
    public int chance;
    public int buyGold;
    public int goodMin;
    public int goodMax;

    public int getGold_Toobad;
    public int getGold_bad;
    public int getGold_Good;
}                  
