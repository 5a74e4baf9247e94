/*
 * A lazily created singleton that builds off-screen render units. Each CreateIt makes a camera
 * that renders into a new RenderTexture and places it under its own holder. The holders sit inside
 * a shared root kept across scene loads, and each unit is tracked in a list. ReleaseIt destroys
 * the holder, with its camera and any models beside it, and the texture.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRenderManager
{
    private static UIRenderManager _instance = null;

    public static UIRenderManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UIRenderManager();
            }
            return _instance;
        }
    }

    //UI渲染物体根节点
    private const string UIRenderRoot = "UIRenderTextureRoot";
    private GameObject _renderRoot;

    //所有UI渲染物体
    private List<UIRenderObj> _renderObjList = new List<UIRenderObj>();
    /// <summary>
    /// Counts every unit ever created and is never decremented, so holder offsets stay distinct
    /// even after releases.
    /// </summary>
    private int _unitCount = 0;

    //添加物体
    public UIRenderObj CreateIt(int width, int height, Vector3 position, Vector3 rotation, float size)
    {
        UIRenderObj uiRenderObj = new UIRenderObj();
        uiRenderObj.Init(width, height);

        if(_renderRoot == null)
        {
            _renderRoot = new GameObject(UIRenderRoot);
            _renderRoot.transform.position = new Vector3(1000f, 1000f, 1000f);
            _renderRoot.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
            // Kept across scene loads, so units outlive the scene that made them until released.
            Object.DontDestroyOnLoad(_renderRoot);
        }
        // Each unit's camera and models go under a holder of their own, 1000 apart, so no camera
        // sees another unit's models.
        Transform unitRoot = new GameObject("UIRenderUnit").transform;
        unitRoot.SetParent(_renderRoot.transform, false);
        // The postfix increment uses the current count first: the third unit (count 2) sits at
        // local z 2000.
        unitRoot.localPosition = new Vector3(0f, 0f, 1000f * _unitCount++);
        uiRenderObj.SetParent(unitRoot);
        uiRenderObj.SetCameraParam(position, rotation, size);

        _renderObjList.Add(uiRenderObj);

        return uiRenderObj;
    }

    //释放物体：相机、模型和RenderTexture
    public void ReleaseIt(UIRenderObj uiRenderObj)
    {
        // Destroying the camera's parent removes the whole unit holder, including any models
        // placed beside the camera.
        _renderObjList.Remove(uiRenderObj);
        Object.Destroy(uiRenderObj.UiRenderCamera.transform.parent.gameObject);
        Object.Destroy(uiRenderObj.UiRenderTexture);
    }
}
