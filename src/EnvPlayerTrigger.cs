/*
 * Filters trigger entries down to player-centre colliders tagged Player_PropCenter; a match runs
 * no further code.
 */
using UnityEngine;

public class EnvPlayerTrigger : MonoBehaviour 
{
    public string HurtValue = "100";
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == (int)LayerEnum.Layer_PlayerCenter && other.gameObject.tag.Equals("Player_PropCenter"))
        {
        }
    }
}
