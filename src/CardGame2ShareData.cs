/// <summary>
/// Board values shared at run time.
/// </summary>
public class CardGame2ShareData
{
    /// <summary>
    /// Speed of the coin animations over the cars; the main panel sets it from earningPer.
    /// </summary>
    public static float GoldAniSpeed = 1f;

    /// <summary>
    /// Multiplies every car's output (the labels and the board total). Nothing changes it.
    /// </summary>
    public static ulong GoldMultiple = 1;
}
