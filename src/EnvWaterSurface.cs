/*
 * Gives buoyancy: on each physics step a rigidbody stays inside, it gets an impulse along this
 * object's up axis plus water drag. Leaving sets drag back to 0 and angular drag to 0.05.
 */
using UnityEngine;

public class EnvWaterSurface : MonoBehaviour
{
    public float pressure = 0.5f;
    public float waterDrag = 1.0f;
    void OnTriggerStay(Collider other)
    {
        Rigidbody r = other.GetComponent<Rigidbody>();
        if (r != null)
        {
            r.AddForce(pressure * transform.up, ForceMode.Impulse);
            r.drag = waterDrag;
            r.angularDrag = 2.0f;
        }
    }

    void OnTriggerExit(Collider other)
    {
        Rigidbody r = other.GetComponent<Rigidbody>();
        if (r != null)
        {
            r.drag = 0.0f;
            r.angularDrag = 0.05f;
        }
    }

}
