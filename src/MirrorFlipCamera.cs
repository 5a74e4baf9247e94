/*
 * Mirrors a camera's image left to right by negating the x axis of its projection each frame, and
 * inverts culling while it renders.
 */
using UnityEngine;

//翻转摄像机
[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class MirrorFlipCamera : MonoBehaviour
{
    private Camera camera;
    public bool flipHorizontal = false;

    void Awake()
    {
        camera = GetComponent<Camera>(); //获取当前摄像机
    }
    void OnPreCull()
    {
        // Resetting first stops the scale from stacking; applied twice, the flip would cancel out.
        camera.ResetWorldToCameraMatrix(); //重置摄像机矩阵
        camera.ResetProjectionMatrix(); //重置投影矩阵
        Vector3 scale = new Vector3(flipHorizontal ? -1 : 1, 1, 1);
        camera.projectionMatrix = camera.projectionMatrix * Matrix4x4.Scale(scale); //设置投影矩阵
    }
    void OnPreRender()
    {
        GL.invertCulling = flipHorizontal; //是否改变观看方向
    }
    void OnPostRender()
    {
        GL.invertCulling = false; //正常面向观察者
    }
}
