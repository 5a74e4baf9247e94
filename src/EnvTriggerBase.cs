/*
 * Carries a single TriggerParent transform reference and defines no behaviour.
 */
using UnityEngine;

public class EnvTriggerBase : MonoBehaviour
{
    public Transform TriggerParent;
}
