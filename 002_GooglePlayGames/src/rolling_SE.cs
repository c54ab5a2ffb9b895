/*
 * Spin sound on the player's collider: the player's script sends rolling_se_play when a double tap
 * starts a spin.
 */
using UnityEngine;

public class rolling_SE : MonoBehaviour {

	public AudioClip rolling_se;

	void rolling_se_play(){
		GetComponent<AudioSource> ().PlayOneShot (rolling_se);
	}
}
