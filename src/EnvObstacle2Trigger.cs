/*
 * Passes a ball strike on to an obstacle. A collider on the Prop_Another layer must carry an
 * EnvLinkABallTrigger whose parent holds a LinkABall prop. That prop's velocity is handed to
 * StrikeIt on the EnvObstacle2 under TriggerParent.
 */
using UnityEngine;

public class EnvObstacle2Trigger : MonoBehaviour
{
    public Transform TriggerParent;
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == (int)LayerEnum.Layer_Prop_Another)
        {
            EnvLinkABallTrigger ball = other.GetComponent<EnvLinkABallTrigger>();
            if (null != ball && null != ball.TriggerParent)
            {
                EnvPropLinkABall ballProp = ball.TriggerParent.GetComponent<EnvPropLinkABall>();
                if (ballProp.PropType == EnvPropType.LinkABall)
                {
                    EnvObstacle2 obst = TriggerParent.GetComponent<EnvObstacle2>();
                    obst.StrikeIt(ballProp.GetVelocity());
                }
            }
        }
    }
}
