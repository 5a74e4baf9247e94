/*
 * Contract for supplying the camera transform and a ground Y value.
 */
using UnityEngine;

public interface ICamera
{
    Transform GetCameraTransform();
    float GetCameraGoundY();
}
