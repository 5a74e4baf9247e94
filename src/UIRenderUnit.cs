/*
 * Binds one RawImage to an off-screen render unit sized to the image's rect. ClearIdle replaces
 * the holder for role models and creates the environment holder once. ShowCar adds a role model to
 * the current holder. ReleaseIt frees the unit through UIRenderManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRenderUnit
{
    private UIRenderObj _uiRenderObj;
    private RawImage _rawImg;

    private Transform _camRoot;
    private Transform _idleRoot;
    private Transform _idleEnv;

    public UIRenderUnit(RawImage rImg)
    {
        _rawImg = rImg;
        Init();
    }

    public void Init()
    {
        // The rect size is truncated to int and read only here, so later resizing of the image
        // does not change the texture.
        int width = (int)_rawImg.rectTransform.rect.width;
        int height = (int)_rawImg.rectTransform.rect.height;
        _uiRenderObj = UIRenderManager.Instance.CreateIt(width, height, UICtlGlobal.UIRenderPosition, UICtlGlobal.UIRenderRotation, UICtlGlobal.UIRenderSize);      
        _rawImg.texture = _uiRenderObj.UiRenderTexture;
        _camRoot = _uiRenderObj.UiRenderCamera.transform;
        _camRoot.localPosition = UICtlGlobal.UIRenderPosition;
    }

    public void ClearIdle()
    {
        
        if (_idleRoot != null)
        {
            // Unity destroys at the end of the frame, so the old holder briefly exists alongside
            // the new one.
            GameObject.Destroy(_idleRoot.gameObject);
        }
        _idleRoot = new GameObject("Idles").transform;
        // The holders sit beside the camera under the unit's own root.
        _idleRoot.SetParent(_camRoot.parent);
        // SetParent without a second argument keeps the world pose, so these lines reset the
        // holder to the parent's local origin.
        _idleRoot.localPosition = Vector3.zero;
        _idleRoot.localRotation = Quaternion.identity;
        _idleRoot.localScale = Vector3.one;

        // The environment is loaded once per unit and survives later ClearIdle calls.
        if(_idleEnv == null)
        {
            _idleEnv = new GameObject("Envs").transform;
            _idleEnv.SetParent(_camRoot.parent);
            _idleEnv.localPosition = Vector3.zero;
            _idleEnv.localRotation = Quaternion.identity;
            _idleEnv.localScale = Vector3.one;
            // Always loads environment entry "0".
            UIEnvObjResource.GetEnvObj(_idleEnv, EnvUIAssistResource.UIEnvObj["0"].Path);
        }
    }

    public void ReleaseIt()
    {
        UIRenderManager.Instance.ReleaseIt(_uiRenderObj);
    }

    public void ShowCar(int index)
    {
        // Role keys are zero-based, so index 1 loads entry "0"; ClearIdle must run first so the
        // holder exists.
        UIRoleObjResource.GetRoleObj(_idleRoot,EnvUIAssistResource.UIRoleObj[(index-1).ToString()].Path);
    }
}
