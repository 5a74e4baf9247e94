/*
 * Turns its object by Rotate degrees every frame, so the spin speed depends on the frame rate.
 */
using UnityEngine;

public class selfRotation : MonoBehaviour {
    public Vector3 Rotate;

    void Update() {
        transform.Rotate(Rotate);
    }
}
