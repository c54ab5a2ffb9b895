/*
 * Puts a stone and its eight fragment objects back into a still, reassembled pose when Break_On
 * runs. It first clears linear and angular velocity on every Rigidbody involved. It then puts each
 * fragment at its parent-local origin with its own z rotation. Last, it moves the stone itself
 * back to its local origin.
 */
using UnityEngine;

public class Break_Stones : MonoBehaviour {

	public GameObject Broken_Parts1;
	public GameObject Broken_Parts2;
	public GameObject Broken_Parts3;
	public GameObject Broken_Parts4;
	public GameObject Broken_Parts5;
	public GameObject Broken_Parts6;
	public GameObject Broken_Parts7;
	public GameObject Broken_Parts8;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void Break_On() {
		// Motion is cleared on all nine bodies before any transform is moved, so no leftover
		// velocity carries a piece away from the reset pose on the next physics step.
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		Broken_Parts1.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Broken_Parts2.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Broken_Parts3.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Broken_Parts4.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Broken_Parts5.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Broken_Parts6.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Broken_Parts7.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Broken_Parts8.GetComponent<Rigidbody>().velocity = Vector3.zero;
		GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		Broken_Parts1.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		Broken_Parts2.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		Broken_Parts3.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		Broken_Parts4.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		Broken_Parts5.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		Broken_Parts6.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		Broken_Parts7.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		Broken_Parts8.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

		// Each fragment is rotated about z by 45 degrees times its index minus one. Broken_Parts1
		// gets 0, Broken_Parts5 gets 180 and Broken_Parts8 gets 315, which spreads the eight
		// pieces evenly around one full turn.
		Broken_Parts1.transform.localPosition = new Vector3(0,0,0);
		Broken_Parts1.transform.localEulerAngles = new Vector3(0,0,0);
		Broken_Parts2.transform.localPosition = new Vector3(0,0,0);
		Broken_Parts2.transform.localEulerAngles = new Vector3(0,0,45f);
		Broken_Parts3.transform.localPosition = new Vector3(0,0,0);
		Broken_Parts3.transform.localEulerAngles = new Vector3(0,0,90f);
		Broken_Parts4.transform.localPosition = new Vector3(0,0,0);
		Broken_Parts4.transform.localEulerAngles = new Vector3(0,0,135f);
		Broken_Parts5.transform.localPosition = new Vector3(0,0,0);
		Broken_Parts5.transform.localEulerAngles = new Vector3(0,0,180f);
		Broken_Parts6.transform.localPosition = new Vector3(0,0,0);
		Broken_Parts6.transform.localEulerAngles = new Vector3(0,0,225f);
		Broken_Parts7.transform.localPosition = new Vector3(0,0,0);
		Broken_Parts7.transform.localEulerAngles = new Vector3(0,0,270f);
		Broken_Parts8.transform.localPosition = new Vector3(0,0,0);
		Broken_Parts8.transform.localEulerAngles = new Vector3(0,0,315f);

		// The stone's own local position and rotation are zeroed last, after the fragments have
		// been placed in their local space.
		transform.localPosition = new Vector3(0,0,0);
		transform.localEulerAngles = new Vector3(0,0,0);
	}
}
