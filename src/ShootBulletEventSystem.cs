/*
 * Turns clicks on a UI area into world-space shot targets. A ray from the main camera through the
 * click point is cast up to 40 units. The hit point is sent to the IShootBullet listener; if
 * nothing is hit, the point 40 units along the ray is sent instead.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ShootBulletEventSystem : MonoBehaviour,IPointerClickHandler{
    Transform _node;
    RectTransform _rect;

    IShootBullet _iShootBullet;

    Ray ray;
    RaycastHit hit;
    /// <summary>
    /// Ray length in world units, also the distance used for the target when nothing is hit.
    /// </summary>
    float maxLength = 40.0f;

    public void CreateIt() {
        _node = transform.Find("Node");
        _rect = _node.Find("Area").GetComponent<RectTransform>();
        // The node starts hidden until ShowIt.
        _node.gameObject.SetActive(false);
    }

    public void ShowIt(IShootBullet iValue) {
        _node.gameObject.SetActive(true);
        _iShootBullet = iValue;
    }

    public void HideIt() {
        _node.gameObject.SetActive(false);
        _iShootBullet = null;
    }

    public void OnPointerClick(PointerEventData eventData) {
        ray = Camera.main.ScreenPointToRay(eventData.position);
        
        if (Physics.Raycast(ray.origin, ray.direction, out hit, maxLength)) {
            // The listener set in ShowIt receives the target, and HideIt clears it.
            _iShootBullet.SetBulletShootTarget(hit.point);
        } else {
            _iShootBullet.SetBulletShootTarget(ray.GetPoint(maxLength));
        }
    }
}
