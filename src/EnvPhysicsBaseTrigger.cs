using UnityEngine;

/// <summary>
/// Trigger of a physics piece; TriggerParent holds its EnvPhysics2Base.
/// </summary>
public class EnvPhysicsBaseTrigger : MonoBehaviour
{
    public Transform TriggerParent;
}
