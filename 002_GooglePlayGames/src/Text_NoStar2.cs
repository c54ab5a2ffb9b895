/*
 * A "+ 100" popup that text_nostar_on2 shows while its animation plays once. Update rewrites the
 * text every frame and hides it whenever the animation is not playing.
 */
using UnityEngine;
using System.Collections;//コルーチンで必須！！
public class Text_NoStar2 : MonoBehaviour {


	// Use this for initialization
	void Start () {
		this.GetComponent<GUIText> ().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		this.GetComponent<GUIText> ().text = "+ 100";
		if (!this.GetComponent<Animation> ().isPlaying) {
			this.GetComponent<GUIText> ().enabled = false;
		}
	}

	void text_nostar_on2(){
		this.GetComponent<GUIText> ().enabled = true;
		this.GetComponent<Animation> ().wrapMode = WrapMode.Once;
		this.GetComponent<Animation> ().Play ();
	
	}
}
