/// <summary>
/// Contract for section-flow callbacks: create road, next, last, finish level, finish.
/// </summary>
public interface ISectionList
{
    void Section_ToCreateRoad();

    void Section_ToNext();

    void Section_ToLastSection();

    void Section_FinishLevel();

    void Section_ToFinish();
}
