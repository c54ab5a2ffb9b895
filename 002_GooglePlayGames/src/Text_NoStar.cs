/*
 * A "No Star Bonus!" banner. text_nostar_on shows it, plays its animation and plays its sound if
 * the source is idle. Update hides the banner once the animation stops.
 */
using UnityEngine;
using System.Collections;//コルーチンで必須！！
public class Text_NoStar : MonoBehaviour {


	// Use this for initialization
	void Start () {
		this.GetComponent<GUIText> ().text = "No Star Bonus!";
		this.GetComponent<GUIText> ().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (!this.GetComponent<Animation> ().isPlaying) {
			this.GetComponent<GUIText> ().enabled = false;
		}
	}

	void text_nostar_on(){
		this.GetComponent<GUIText> ().enabled = true;
		// Once lets the clip end, which is what allows Update to hide the text.
		this.GetComponent<Animation> ().wrapMode = WrapMode.Once;
		this.GetComponent<Animation> ().Play ();
		if (!this.GetComponent<AudioSource>().isPlaying) {
			this.GetComponent<AudioSource> ().Play ();
		}
	}
}
