/*
 * MonoBehaviour whose Start and Update are empty, so it adds no behaviour.
 */
using UnityEngine;

public class MusicCameraGlobalData : MonoBehaviour
{
	void Start () {
		
	}
	
	void Update () {
		
	}
}
