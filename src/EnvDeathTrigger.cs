/*
 * Kills the player when its death-centre collider enters this trigger. The node on TriggerParent
 * is looked up first; if it is missing, nothing happens. Otherwise the player component, if any,
 * takes DeathHurt, and the node is then told through GetIt.
 */
using UnityEngine;

public class EnvDeathTrigger : MonoBehaviour
{
    public Transform TriggerParent;
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == (int)LayerEnum.Layer_PlayerCenter && other.gameObject.tag.Equals("Player_DeathCenter"))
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
                    player.DeathHurt();
                }
                node.GetIt();
            }
        }
    }
}
