/*
 * Contract for receiving a joystick position as a Vector3.
 */
using UnityEngine;

public interface IJoyStick
{
    void SetJoyPosition(Vector3 vector3);
}
