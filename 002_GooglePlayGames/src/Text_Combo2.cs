/*
 * Shows a multiplier as "x " plus the value passed in, so 2 appears as "x 2", and replays its
 * animation each time. The off call hides the text and ignores its argument.
 */
using UnityEngine;
using System.Collections;//コルーチンで必須！！
public class Text_Combo2 : MonoBehaviour {

	private float combo2_memory;

	// Use this for initialization
	void Start () {
		combo2_memory = 0f;
		this.GetComponent<GUIText>().text = "x " + combo2_memory.ToString ();
		this.GetComponent<GUIText> ().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void text_combo_on2(float combo2_memory){
		this.GetComponent<GUIText>().text = "x " + combo2_memory.ToString ();
		this.GetComponent<GUIText> ().enabled = true;
		this.GetComponent<Animation> ().Play ();
	}

	public void text_combo_off2(float combo2_memory){
		this.GetComponent<GUIText> ().enabled = false;
	}
}
