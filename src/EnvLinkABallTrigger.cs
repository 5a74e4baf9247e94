using UnityEngine;

/// <summary>
/// Trigger of a LinkABall; TriggerParent holds its EnvNodeBase.
/// </summary>
public class EnvLinkABallTrigger : MonoBehaviour
{
    public Transform TriggerParent;
}
