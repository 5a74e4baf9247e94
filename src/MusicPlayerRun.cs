/*
 * Keeps one shared player character and forwards show, hide, play, stop and fire calls to it.
 * CreateIt spawns the role prefab, found by index in the role table, only when the index changes,
 * destroying the previous instance first; on every call it puts the player back at the shared
 * offset position. The other methods expect CreateIt to have run already, and only HideIt checks
 * for a missing player.
 */
using UnityEngine;

public class MusicPlayerRun {
    public static void CreateIt(int index = 0) {
        // Passing the same index again keeps the current instance, so CreateIt(2) called twice
        // spawns only once.
        if (index != _curIndex) {
            _curIndex = index;
            if (_playerController != null) {
                // Unity defers Destroy to the end of the frame, so the reference is cleared at
                // once to let the check below spawn the replacement.
                Object.Destroy(_playerController.gameObject);
                _playerController = null;
            }

            if (_playerController == null) {
                // The role index becomes a string key into the role table, which supplies the
                // prefab path.
                _playerController = MusicPlayerRunResource.GetPlayer(EnvWorldAssistResource.WorldRoleObj[index.ToString()].Path);
                _playerController.transform.localPosition = MusicPlayerRunControllerGlobalData.PlayerOffsetPosition;
                _playerController.transform.localScale = Vector3.one;
                _playerController.transform.localEulerAngles = Vector3.zero;
                _playerController.CreateIt();
             }
        }
        // This runs even when nothing new was spawned, so every call snaps the player to the
        // offset and cancels a pending ActionAni timer.
        _playerController.UpdatePosV3(MusicPlayerRunControllerGlobalData.PlayerOffsetPosition);
    }

    /// <summary>
    /// Starts at -1, so the first CreateIt with a non-negative index always spawns.
    /// </summary>
    static int _curIndex = -1;
    public static MusicPlayerRunController GetPlayer() {
        return _playerController;
    }

    public static Transform GetChildTf() {
        return _playerController.ChildNode;
    }

    static MusicPlayerRunController _playerController;

    public static void NextSection() {
    }

    public static void SetPosition(Vector3 position) {
        _playerController.UpdatePosV3(MusicPlayerRunControllerGlobalData.PlayerOffsetPosition);
    }

    public static void ShowIt() {
        _playerController.ShowIt();
    }

    public static void HideIt() {
        if(_playerController != null)
            _playerController.HideIt();
    }

    public static void PlayIt() {
        _playerController.PlayIt();
    }

    public static void StopIt() {
        _playerController.StopIt();
    }

    public static void ShootBulletIt() {
        _playerController.ShootBulletIt();
    }
    
    public static Vector3 FirePosition() {
        return _playerController.FirePoint.position;
    }

    public static Quaternion FireQuaternion() {
        return _playerController.transform.rotation;
    }
}
