/// <summary>
/// Marker for interface panels (UIBase).
/// </summary>
public interface UIBaseCallBack
{
}
