/*
 * Turns clicks on the shot area into a world point and passes it to the IShootBall listener as the
 * ball's shot direction. The click is projected through the music camera onto the plane of the
 * ShotBallArea rectangle.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ShotBallEventSystem : MonoBehaviour, IPointerClickHandler {
    Transform _node;
    RectTransform _rect;
    Vector3 _beginV3;
    Vector3 _endV3;
    Vector3 _mousePosBegin;
    Vector3 _mousePosDrag;

    IShootBall _iShotBall;

    public void CreateIt() {
        _node = transform.Find("Node");
        _rect = _node.Find("ShotBallArea").GetComponent<RectTransform>();
        _node.gameObject.SetActive(false);
    }

    public void ShowIt(IShootBall iValue) {
        _node.gameObject.SetActive(true);
        _iShotBall = iValue;
    }

    public void HideIt() {
        _node.gameObject.SetActive(false);
        _iShotBall = null;
    }

    public void OnPointerClick(PointerEventData eventData) {
        // ScreenPointToWorldPointInRectangle returns false when the camera ray does not meet the
        // rectangle's plane, and in that case nothing is sent.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(_rect, eventData.position, MusicCamera.GetCamera().GetComponent<Camera>(), out _mousePosDrag)) {
            CallBackPos(_mousePosDrag);
        }
    }

    /// <summary>
    /// Checks the listener for null, so clicks after HideIt are dropped.
    /// </summary>
    void CallBackPos(Vector3 direction) {
        if (_iShotBall != null) {
            _iShotBall.SetShootBallDirection(direction);
        }
    }
}
