/*
 * Spins the object by RotateV3 degrees per second in local Euler angles.
 */
using UnityEngine;

public class EnvObjRotation : MonoBehaviour
{
    public Vector3 RotateV3 = Vector3.zero;
    private void Update()
    {
        transform.localEulerAngles = transform.localEulerAngles + RotateV3 * Time.deltaTime;
    }
}
