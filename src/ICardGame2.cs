/// <summary>
/// Callbacks a card game exposes for output, drag, merge, gift and release events.
/// </summary>
public interface ICardGame2
{
    void UpAllCarsOutput(ulong output);
    void UpDragAnalysis(int level);
    void EachDragMerge(int level);
    void SmallerCardAction();
    void SpecialGift(int level);
    void ReleaseCard(int level);
}
