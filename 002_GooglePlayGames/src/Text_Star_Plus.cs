/*
 * A fixed "star +1" popup that star_plus shows for one run of its animation. Update hides it
 * whenever the animation is not playing.
 */
using UnityEngine;
using System.Collections;//コルーチンで必須！！
public class Text_Star_Plus : MonoBehaviour {

	// Use this for initialization
	void Start () {
		this.GetComponent<GUIText>().text = "star +1";
		this.GetComponent<GUIText> ().enabled = false;

	}
	
	// Update is called once per frame
	void Update () {
		if (!this.GetComponent<Animation> ().isPlaying) {
			this.GetComponent<GUIText> ().enabled = false;
		}
	}

	void star_plus(){
		this.GetComponent<GUIText> ().enabled = true;
		this.GetComponent<Animation> ().wrapMode = WrapMode.Once;
		this.GetComponent<Animation> ().Play ();
	}

}
