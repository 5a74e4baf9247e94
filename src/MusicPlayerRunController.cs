/*
 * Moves the spawned player character and also serves as a camera target and a section anchor.
 * UpdatePosV3 sets the position outright and UpdateStepPosV3 moves it by an offset. ActionAni
 * starts a timer that reports the local position to EnvSectionAssist after ForwardTime seconds.
 * ShootBulletIt starts a short recoil: Update slides the world position back along the child's
 * forward axis over MaxFireStateTime, then brings it back over the same time. The controller that
 * last ran CreateIt is held as a static instance.
 */
using UnityEngine;

public class MusicPlayerRunController : MonoBehaviour,IEnvSection,ICamera {

    /// <summary>
    /// Set in CreateIt, so the controller that ran CreateIt most recently is the one returned.
    /// </summary>
    private static MusicPlayerRunController _instance;

    float _maxTime = MusicPlayerRunControllerGlobalData.ForwardTime;
    float _forwardDistance = MusicPlayerRunControllerGlobalData.ForwardDistance;
    Vector3 _localPosV3;

    bool _move;
    float _curTime;
    Vector3 _curPosV3;

    public Transform FirePoint;
    public Transform ChildNode;

    /// <summary>
    /// 0 is idle, 1 is moving to the recoil point, and 2 is returning to the start point.
    /// </summary>
    int FireState;
    float curFireStateTime = 0.0f;
    Vector3 curFireStatePositionV3;
    Vector3 MaxFireStatePositionV3;
    float MaxFireStateTime = MusicPlayerRunControllerGlobalData.MaxFireStateTime;

    public static MusicPlayerRunController GetInstance() {
        return _instance;
    }

    public void CreateIt() {
        _instance = this;
        _move = false;
        _curTime = 0;
        FireState = 0;
        curFireStateTime = 0.0f;
    }

    public void ShowIt() {
        ChildNode.localPosition = Vector3.zero;
        ChildNode.localEulerAngles = Vector3.zero;
    }

    public void HideIt() {

    }

    public void PlayIt() {
    }

    public void StopIt() {

    }

    public void RebornIt() {}

    public void ShootBulletIt() {
        curFireStateTime = 0.0f;
        curFireStatePositionV3 = MusicPlayerRunControllerGlobalData.PlayerOffsetPosition;
        // The recoil point lies MaxFireStateDistance behind the start along the child's forward
        // axis. With the defaults that is 0.2 units back from (0, 0.4, -6.9).
        MaxFireStatePositionV3 = MusicPlayerRunControllerGlobalData.PlayerOffsetPosition - ChildNode.transform.forward * MusicPlayerRunControllerGlobalData.MaxFireStateDistance;
        transform.position = curFireStatePositionV3;
        FireState = 1;
    }

    /// <summary>
    /// Sets an absolute position and also cancels any running ActionAni timer.
    /// </summary>
    public void UpdatePosV3(Vector3 posV3) {
        _move = false;
        _curTime = 0;
        _localPosV3 = posV3;
        transform.localPosition = _localPosV3;
    }

    /// <summary>
    /// The offset is added to the last position stored by these two methods, not to the transform's
    /// current position.
    /// </summary>
    public void UpdateStepPosV3(Vector3 posV3) {
        _move = false;
        _curTime = 0;
        _localPosV3 += posV3;
        transform.localPosition = _localPosV3;
    }

    public void ActionAni() {
        _move = true;
    }

    void Update() {
        if (_move) {
            _curTime += Time.deltaTime;
            // With ForwardTime 0.55, the report fires on the first frame where elapsed time
            // reaches 0.55 seconds. The timer then stays idle until ActionAni runs again.
            if (_curTime >= _maxTime) {
                EnvSectionAssist.ActionToBall(transform.localPosition);
                _curTime = 0;
                _move = false;
            }
        }

        // 投篮相关的位移
        if (FireState == 1) {
            curFireStateTime += Time.deltaTime;
            // On the frame that passes the limit, the position is set exactly on the target
            // instead of waiting for the lerp to reach t = 1. At 60 fps, 0.08 s is about five
            // frames each way.
            if (curFireStateTime > MaxFireStateTime) {
                curFireStateTime = 0.0f;
                FireState = 2;
                transform.position = MaxFireStatePositionV3;
            } else {
                // t is elapsed time over MaxFireStateTime. At 0.04 of 0.08 s the player is halfway
                // there, 0.1 units back.
                transform.position = Vector3.Lerp(curFireStatePositionV3, MaxFireStatePositionV3, curFireStateTime / MaxFireStateTime);
            }
        } else if (FireState == 2) {
            curFireStateTime += Time.deltaTime;
            if (curFireStateTime > MaxFireStateTime) {
                curFireStateTime = 0.0f;
                FireState = 0;
                transform.position = curFireStatePositionV3;
            } else {
                transform.position = Vector3.Lerp(MaxFireStatePositionV3, curFireStatePositionV3, curFireStateTime / MaxFireStateTime); 
            }
        }
    }

    public Transform GetCameraTransform() {
        return transform;
    }

    public float GetCameraGoundY() {
        return 0.0f;
    }

    public Vector3 EnvSectionPosition() {
        return transform.position;
    }

    public Transform EnvSectionTransform() {
        return transform;
    }

    /// <summary>
    /// Section code always gets speed 0 and state 0, and the section start and end callbacks below
    /// do nothing.
    /// </summary>
    public float EnvSectionSpeed() {
        return 0.0f;
    }

    public int EnvSectionState() {
        return 0;
    }

    public void EnvSectionSpaceStart(Vector3 pos, int baseData) { }
    public void EnvSectionSpaceEnd(Vector3 pos) { }
    public void EnvSectionRealWordStart(Vector3 pos) { }
    public void EnvSectionRealWordEnd(Vector3 pos) { }
}
