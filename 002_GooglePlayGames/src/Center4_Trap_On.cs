/*
 * Spins three traps about their local z axis by a random angle, one trap per trigger method. The
 * spin time follows the Player's score in the same tiers as the other center segments. The reset
 * stops the tweens and moves the traps back to z 150, 350 and 550. The star reset signals this
 * segment's two Star_Center objects.
 */
using UnityEngine;

public class Center4_Trap_On : MonoBehaviour {

	public GameObject center4_trap1;
	public GameObject center4_trap2;
	public GameObject center4_trap3;

	private float center4_trap_speed = 1.8f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// A score under 1000 leaves the previous time in place. From 10000 upward each spin takes 0.5
	/// s.
	/// </summary>
	void center4_speed_select () { 
		float score_cont = GameObject.Find ("Player").GetComponent<PlayerMove> ().score_point;
		if(score_cont >= 1000 && score_cont < 3000) {
			center4_trap_speed = 1.3f;
		}else if(score_cont >= 3000 && score_cont < 5000) {
			center4_trap_speed = 1.0f;
		}else if(score_cont >= 5000 && score_cont < 10000) {
			center4_trap_speed = 0.8f;
		}else if(score_cont >= 10000){
			center4_trap_speed = 0.5f;
		}
	}

	void center4_trap1_on() {
		center4_speed_select ();
		// RotateAdd turns relative to the trap's current rotation, so repeated triggers add up.
		// The int range gives a whole angle from 180 to 359 degrees.
		iTween.RotateAdd(center4_trap1, iTween.Hash("z", Random.Range(180,360), "islocal", true, "time", center4_trap_speed));
	}
	void center4_trap2_on() {
		center4_speed_select ();
		iTween.RotateAdd(center4_trap2, iTween.Hash("z", Random.Range(180,360), "islocal", true, "time", center4_trap_speed));
	}
	void center4_trap3_on() {
		center4_speed_select ();
		iTween.RotateAdd(center4_trap3, iTween.Hash("z", Random.Range(180,360), "islocal", true, "time", center4_trap_speed));
	}

	void center4_star_reset () {
		GameObject.Find ("Star_P1_Center4").GetComponent<Star_Center> ().SendMessage ("star_reset");
		GameObject.Find ("Star_P2_Center4").GetComponent<Star_Center> ().SendMessage ("star_reset");
	}

	/// <summary>
	/// Only positions are written here; the rotation each trap has built up is left as it is.
	/// </summary>
	void st_reset_trap_center4() {
		iTween.Stop (center4_trap1);
		iTween.Stop (center4_trap2);
		iTween.Stop (center4_trap3);
		center4_trap1.transform.localPosition = new Vector3 (0f, 11f, 150f);
		center4_trap2.transform.localPosition = new Vector3 (0f, 11f, 350f);
		center4_trap3.transform.localPosition = new Vector3 (0f, 11f, 550f);
	}
}
