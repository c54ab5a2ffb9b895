/*
 * A "score +N" popup. score_pop writes the caller's value, shows the text and plays the animation
 * once, and Update hides the text when the animation ends.
 */
using UnityEngine;
using System.Collections;//コルーチンで必須！！
public class Text_Score_Pop : MonoBehaviour {

	private float score;

	// Use this for initialization
	void Start () {
		score = 0;
		this.GetComponent<GUIText>().text = "score +" + score.ToString();
		this.GetComponent<GUIText> ().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (!this.GetComponent<Animation> ().isPlaying) {
			this.GetComponent<GUIText> ().enabled = false;
		}
	}

	/// <summary>
	/// The parameter hides the field, which stays 0.
	/// </summary>
	public void score_pop(float score){
		this.GetComponent<GUIText>().text = "score +" + score.ToString ();
		this.GetComponent<GUIText> ().enabled = true;
		this.GetComponent<Animation> ().wrapMode = WrapMode.Once;
		this.GetComponent<Animation> ().Play ();
	}

}
