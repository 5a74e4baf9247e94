/// <summary>
/// ShaderDeformId row: ScriptData holds the deform entries, '|' separated.
/// </summary>
public class EnvShaderDeformIDData
{
    public string ScriptData;
}
