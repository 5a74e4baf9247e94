using UnityEngine;

/// <summary>
/// Holds only a parent reference. Start and Update do nothing.
/// </summary>
public class EnvSenseTrigger : MonoBehaviour
{
    public Transform TriggerParent;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
