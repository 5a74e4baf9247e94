/*
 * Wraps one off-screen camera and its RenderTexture. Init creates both and links them, and
 * SetParent places the camera under a holder. SetCameraParam sets the pose, a transparent clear,
 * the culling layer and the field of view. UIRenderManager calls the three in that order.
 */
using UnityEngine;

public class UIRenderObj
{


    /// <summary>
    /// 使用正交投影
    /// </summary>
    private const bool UseOrthographic = false;

    /// <summary>
    /// UI渲染GameObjectName
    /// </summary>
    private const string UiRenderCameraName = "UIRenderCamera";

    /// <summary>
    /// UI渲染RenderTexture
    /// </summary>
    private RenderTexture _renderTexture;
    public RenderTexture UiRenderTexture { get { return _renderTexture; } }

    /// <summary>
    /// UI渲染Camera
    /// </summary>
    private Camera _camera;
    public Camera UiRenderCamera { get { return _camera; } }

    public void Init(int texWidth, int texHeight)
    {
        // string.Format with no arguments returns the name unchanged.
        string cameraName = string.Format(UiRenderCameraName);
        GameObject cameraGo = new GameObject(cameraName);
        _camera = cameraGo.AddComponent<Camera>();

        // A 24-bit depth buffer and ARGB32 colour, so the alpha channel can carry the transparent
        // background.
        _renderTexture = new RenderTexture(texWidth, texHeight, 24, RenderTextureFormat.ARGB32);
        
        // The texture is bound to the camera only if Create succeeds; otherwise the camera keeps
        // its default target.
        if (_renderTexture.Create())
        {
            _renderTexture.name = "UIRenderObj";
            _camera.targetTexture = _renderTexture;
        }
    }

    public void SetParent(Transform parent)
    {
        _camera.transform.SetParent(parent, false);
        _camera.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Places the camera relative to its holder and clears to fully transparent black, so only
    /// rendered models cover the RawImage. It renders layer 5 alone (Unity's built-in UI layer), so
    /// models must be on that layer. With orthographic off, size is the vertical field of view in
    /// degrees.
    /// </summary>
    public void SetCameraParam(Vector3 position, Vector3 rotation, float size)
    {
        _camera.transform.localPosition = position;
        _camera.transform.localEulerAngles = rotation;
        //相机清除方式，全部都清除掉
        _camera.clearFlags = CameraClearFlags.SolidColor;
        //清除的背景颜色，全部设为全透明
        _camera.backgroundColor = new Color(0f,0f,0f,0f);
        //需要渲染的层级
        _camera.cullingMask = (1 << 5);
        //是否正交投影
        _camera.orthographic = UseOrthographic;
        //相机可视大小
        _camera.fieldOfView = size;
    }

}
