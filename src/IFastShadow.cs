/*
 * Contract for reporting the position a fast shadow should use.
 */
using UnityEngine;

public interface IFastShadow
{
    Vector3 FastShadowPosition();
}
