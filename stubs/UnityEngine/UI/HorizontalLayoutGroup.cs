// Stand-in for UnityEngine.UI.HorizontalLayoutGroup.
namespace UnityEngine.UI
{
    /// <summary>
    /// Unlike Unity's HorizontalLayoutGroup, this empty body adds no row layout of its own.
    /// </summary>
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }
}
