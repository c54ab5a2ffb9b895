/*
 * A fixed "star -3" popup that star_minus shows for one run of its animation. Update hides it
 * whenever the animation is not playing.
 */
using UnityEngine;
using System.Collections;//コルーチンで必須！！
public class Text_Star_Minus : MonoBehaviour {

	// Use this for initialization
	void Start () {
		this.GetComponent<GUIText>().text = "star -3";
		this.GetComponent<GUIText> ().enabled = false;

	}
	
	// Update is called once per frame
	void Update () {
		if (!this.GetComponent<Animation> ().isPlaying) {
			this.GetComponent<GUIText> ().enabled = false;
		}
	}

	void star_minus(){
		this.GetComponent<GUIText> ().enabled = true;
		this.GetComponent<Animation> ().wrapMode = WrapMode.Once;
		this.GetComponent<Animation> ().Play ();
	}

}
