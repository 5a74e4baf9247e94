/*
 * Holds only a TriggerParent reference and defines no behaviour.
 */
using UnityEngine;

public class EnvPathTrigger : MonoBehaviour
{
    public Transform TriggerParent;
}
