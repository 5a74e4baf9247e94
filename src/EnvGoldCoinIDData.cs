/// <summary>
/// GoldCoinId row: AutoSuck is 1 or 0, InitDistance a float.
/// </summary>
public class EnvGoldCoinIDData
{
    public string AutoSuck;
    public string InitDistance;
}
