using UnityEngine;

public class EnvRoadTrigger : MonoBehaviour
{
    /// <summary>
    /// Re-arms the box that OnTriggerEnter switches off.
    /// </summary>
    void OnEnable()
    {
        BoxCollider box = transform.GetComponent<BoxCollider>();
        if (null != box)
        {
            box.enabled = true;
        }
    }

    /// <summary>
    /// Any entering collider disables the box, so at most one road section spawns per enable.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        BoxCollider box = transform.GetComponent<BoxCollider>();
        if (null != box)
        {
            box.enabled = false;
        }
        if (other.gameObject.layer == (int)LayerEnum.Layer_PlayerCenter && other.gameObject.tag.Equals("Player_PropCenter"))
        {
            EnvSection.CreateSectionRoad();
        }
    }
}
