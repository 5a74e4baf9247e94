/*
 * Static access point for a single music camera. CreateIt instantiates the prefab from Resources
 * once, with no parent, and moves it to PlayerOffsetPosition on every call. The other methods
 * forward to its MusicCameraController and do nothing until CreateIt has run.
 */
using UnityEngine;

public class MusicCamera
{
    private static string ResourcePath = "MainCamera/MusicPlayer/MusicMainCamera";
    private static MusicCameraController _cameraController = null;

    // 创建
    public static void CreateIt()
    {
        // Repeat calls only reposition the existing camera. If that camera object has been
        // destroyed, Unity's null comparison is true and a new one is created.
        if (_cameraController == null)
        {
            GameObject gameObject = Object.Instantiate(
                (GameObject) (Resources.Load(ResourcePath)), null, true);
            gameObject.transform.localPosition = MusicPlayerRunControllerGlobalData.PlayerOffsetPosition;
            gameObject.transform.localScale = Vector3.one;
            gameObject.transform.localEulerAngles = Vector3.zero;

            _cameraController = gameObject.GetComponent<MusicCameraController>();
        }

        _cameraController.transform.localPosition = MusicPlayerRunControllerGlobalData.PlayerOffsetPosition;
    }

    public static MusicCameraController GetCamera()
    {
        // Null before the first CreateIt.
        return _cameraController;
    }

    public static void SetPosition(Vector3 position)
    {
        if (_cameraController != null)
        {
            _cameraController.transform.localPosition = position;
        }
    }

    // 显示
    public static void ShowIt(ICamera iCamera)
    {
        if (_cameraController != null)
        {
            _cameraController.ShowIt(iCamera);
        }
    }

    // 隐藏
    public static void HideIt()
    {
        if (_cameraController != null)
        {
            _cameraController.HideIt();
        }
    }

    public static void PlayIt()
    {
        if (_cameraController != null)
        {
            _cameraController.PlayIt();
        }
    }

    public static void StopIt()
    {
        if (_cameraController != null)
        {
            _cameraController.StopIt();
        }
    }

    public static void SetChangeTime()
    {
        if (_cameraController != null)
        {
            _cameraController.SetChangeTime();
        }
    }
}
