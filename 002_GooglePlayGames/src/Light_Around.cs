/*
 * Spins its object about local z at 90 degrees per second, one full turn every four seconds.
 */
using UnityEngine;

public class Light_Around : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
		transform.Rotate (0, 0, 90 * Time.deltaTime);
	}
}
