/*
 * Shows a combo count and plays combo or score sounds, each only while the audio source is idle,
 * so the sounds never overlap.
 */
using UnityEngine;
using System.Collections;//コルーチンで必須！！
public class Text_Combo : MonoBehaviour {

	private int combo_memory;

	public AudioClip score_se;
	public AudioClip combo_se;

	// Use this for initialization
	void Start () {
		combo_memory = 0;
		this.GetComponent<GUIText>().text = combo_memory.ToString () + " combo";
		this.GetComponent<GUIText> ().enabled = false;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void score_se_play(){
		if (!this.GetComponent<AudioSource>().isPlaying) {
			this.GetComponent<AudioSource> ().PlayOneShot (score_se);
		}
	}

	/// <summary>
	/// The parameter hides the field, so the text shows the caller's value. The field only feeds
	/// the "0 combo" text set in Start.
	/// </summary>
	public void text_combo_on(float combo_memory){
		this.GetComponent<GUIText>().text = combo_memory.ToString () + " combo";
		this.GetComponent<GUIText> ().enabled = true;
		this.GetComponent<Animation> ().Play ();
		if (!this.GetComponent<AudioSource>().isPlaying) {
			this.GetComponent<AudioSource> ().PlayOneShot (combo_se);
		}
	}

	/// <summary>
	/// Hides the text; the argument is not used.
	/// </summary>
	public void text_combo_off(float combo_memory){
		this.GetComponent<GUIText> ().enabled = false;
	}
}
