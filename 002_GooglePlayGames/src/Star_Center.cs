/*
 * star_reset turns the object by a random 0 to 359 degrees added to its current angle.
 */
using UnityEngine;
using System.Collections;//コルーチンで必須！！
public class Star_Center : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void star_reset(){
		this.transform.Rotate (0, 0, Random.Range (0, 360));
	}
}
