/// <summary>
/// ShaderDeformGroup row: ScriptData holds deform ids "a*b|...".
/// </summary>
public class EnvShaderDeformGroupData
{
    public string ScriptData;
}
