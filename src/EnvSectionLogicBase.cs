/// <summary>
/// Logic held by an EnvSectionLogic; it has no members of its own.
/// </summary>
public class EnvSectionLogicBase
{
}
