/// <summary>
/// Base of the section logics; a subclass sets SLogicBase when it is made.
/// </summary>
public class EnvSectionLogic
{
    public EnvSectionLogicBase SLogicBase;
}
