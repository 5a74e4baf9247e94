/*
 * Moves its own GameObject each frame to the position reported by the IFastShadow target last
 * passed to ShowIt. HideIt clears that target, so the object stops following and stays where it
 * last was.
 */
using tools.mobileFastShadow;
using UnityEngine;

public class FastShadow : MonoBehaviour
{
    private MobileFastShadow _fastShadow;
    private IFastShadow _iFastShadow;

    #region 公开方法

    public void CreateIt()
    {
        // The prefab must hold a child at path MobileFastShadow carrying that component, or this
        // line throws.
        _fastShadow = transform.Find("MobileFastShadow").GetComponent<MobileFastShadow>();
        _fastShadow.CreateIt();
    }

    public void ShowIt(IFastShadow iFastShadow)
    {
        _iFastShadow = iFastShadow;
    }

    public void HideIt()
    {
        _iFastShadow = null;
    }

    #endregion

    #region 内部方法

    // Update is called once per frame
    void Update()
    {
        if (_iFastShadow != null)
        {
            transform.position = _iFastShadow.FastShadowPosition();
        }
    }
    #endregion
}
