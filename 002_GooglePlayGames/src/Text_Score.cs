/*
 * Shows the last value passed to add_score as six zero-padded digits, so 1234 appears as "Score
 * 001234".
 */
using UnityEngine;
using System.Collections;//コルーチンで必須！！
public class Text_Score : MonoBehaviour {

	private float score_text;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		this.GetComponent<GUIText>().text = "Score   " + score_text.ToString ("000000");
	}

	public void add_score(float score_memory){
		score_text = score_memory;
	}
}
