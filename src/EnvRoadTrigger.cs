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
    /// The player's centre entering disables the box, so at most one road section spawns per enable.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == (int)LayerEnum.Layer_PlayerCenter && other.gameObject.tag.Equals("Player_PropCenter"))
        {
            BoxCollider box = transform.GetComponent<BoxCollider>();
            if (null != box)
            {
                box.enabled = false;
            }
            EnvSection.CreateSectionRoad();
        }
    }
}
