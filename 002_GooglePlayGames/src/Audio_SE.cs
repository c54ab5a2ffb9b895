/*
 * Sound effects on the Target object. The player's script asks for them by message: SE_1 when a
 * star is taken, SE_2 at game over, SE_3 on damage and SE_4 when a stone wall breaks. Each plays
 * its own clip through the object's audio source, over any sound already playing.
 */
using UnityEngine;

public class Audio_SE : MonoBehaviour {

	public AudioClip se_1;
	public AudioClip se_2;
	public AudioClip se_3;
	public AudioClip se_4;

	void SE_1_Play(){
		GetComponent<AudioSource> ().PlayOneShot (se_1);
	}

	void SE_2_Play(){
		GetComponent<AudioSource> ().PlayOneShot (se_2);
	}

	void SE_3_Play(){
		GetComponent<AudioSource> ().PlayOneShot (se_3);
	}

	void SE_4_Play(){
		GetComponent<AudioSource> ().PlayOneShot (se_4);
	}
}
