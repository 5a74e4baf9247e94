/// <summary>
/// GeneratorId row: the prop id to create and the BaseData it gets.
/// </summary>
public class EnvGeneratorIDData
{
    public string IdIndex;
    public string BaseData;
}
