/*
 * Applies obstacle damage when the player's obstacle-centre collider enters this trigger. The same
 * HurtValue string goes to the player component, if one is present, and to the node on
 * TriggerParent. Without that node, neither receives it.
 */
using UnityEngine;

public class EnvObstacleTrigger : MonoBehaviour
{
    public Transform TriggerParent;
    /// <summary>
    /// Damage is kept as a string and passed unparsed to both ObstacleHurt and HitIt.
    /// </summary>
    public string HurtValue = "100";
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == (int)LayerEnum.Layer_PlayerCenter && other.gameObject.tag.Equals("Player_ObstacleCenter"))
        {
            if (null != TriggerParent)
            {
                EnvNodeBase node = TriggerParent.GetComponent<EnvNodeBase>();
                if (null == node)
                {
                    return;
                }
                EnvPlayerCenterCollider player = other.GetComponent<EnvPlayerCenterCollider>();
                if (null != player)
                {
                    player.ObstacleHurt(HurtValue);
                }
                node.HitIt(HurtValue);
            }
        }
    }
}
