/*
 * Hands a prop's data to whatever picks it up. Player entries pass while PlayerCanUseIt is set,
 * and AI entries only while AiCanUseIt is set. Both lead to TriggerIt, which reads the node under
 * TriggerParent, sends its data to the collider's EnvPlayerCenterCollider and then calls GetIt on
 * the node.
 */
using UnityEngine;

public class EnvPropTrigger : MonoBehaviour
{
    public Transform TriggerParent;
    public bool AiCanUseIt = false;
    /// <summary>
    /// It is private and starts true, so player pickups stay on unless this class changes it.
    /// </summary>
    private bool PlayerCanUseIt = true;

    void OnTriggerEnter(Collider other)
    {
        Debug.LogError("xxzzzyyy OnTriggerEnter");
        if (PlayerCanUseIt && other.gameObject.layer == (int)LayerEnum.Layer_PlayerCenter && other.gameObject.tag.Equals("Player_PropCenter"))
        {
            TriggerIt(other);
        }
        if (AiCanUseIt && other.gameObject.layer == (int)LayerEnum.Layer_AiCenter && other.gameObject.tag.Equals("Ai_PropCenter"))
        {
            TriggerIt(other);
        }
    }

    void TriggerIt(Collider other)
    {
        Debug.LogError("xxzzzyyy TriggerIt");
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
                // The data sent depends on the prop type: reborn groups send a point list and
                // waypoint groups a waypoint list. Any other type sends the parent's world
                // position and Euler angles.
                switch (node.PropType)
                {
                    case EnvPropType.RebornGroup:
                        {
                            player.GetPropTypeDataObject(node.PropType, node.BaseData, node.GetPointList());
                            break;
                        }
                    case EnvPropType.WaypointGroup:
                        {
                            player.GetPropTypeDataClass(node.PropType, node.BaseData, node.GetWaypointList());
                            break;
                        }
                    default:
                        {
                            player.GetPropTypeData(node.PropType, node.BaseData, TriggerParent.position, TriggerParent.eulerAngles);
                            break;
                        }
                }
                
            }
            // This runs even when no EnvPlayerCenterCollider was found, so the node is told with
            // no data delivered.
            node.GetIt();
        }
    }
}
