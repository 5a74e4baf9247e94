using UnityEngine;

/// <summary>
/// Trigger of a physics box; TriggerParent holds its EnvPhysicsBoxBase.
/// </summary>
public class EnvPhysicsBoxTrigger : MonoBehaviour
{
    public Transform TriggerParent;
}
