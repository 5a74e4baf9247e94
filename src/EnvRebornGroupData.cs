/// <summary>
/// RebornGroup row: Grammar holds offsets "x*y*z|...".
/// </summary>
public class EnvRebornGroupData
{
    public string Grammar;
}
