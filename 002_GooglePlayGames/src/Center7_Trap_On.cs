/*
 * Carries two meteorite copies on moving anchor points and scrolls those anchors once the trap is
 * triggered. Start makes one copy under each of point1 and point2 and gives each a random offset.
 * center7_trap_on copies the Player's scroll_speed and turns movement on, after which Update
 * slides both points along their local -z every frame. stage7_trap_reset stops the movement,
 * returns the points to z 500 and 900, and rerolls the offsets, which also resets this segment's
 * two stars.
 */
using UnityEngine;

public class Center7_Trap_On : MonoBehaviour {

	public GameObject meteorite;
	private GameObject meteo_prefab1;
	private GameObject meteo_prefab2;

	public Transform point1;
	public Transform point2;

	public bool point_move_on;
	public float move_speed;
	private int meteo_select1;
	private int meteo_select2;

	// Use this for initialization
	void Start () {
		meteo_prefab1 = Instantiate (meteorite) as GameObject;
		meteo_prefab1.transform.parent = point1.transform;
		meteo_prefab2 = Instantiate (meteorite) as GameObject;
		meteo_prefab2.transform.parent = point2.transform;
		meteo_random_position ();
	}
	
	// Update is called once per frame
	void Update () {
		if(point_move_on) {
			// Scaling by Time.deltaTime keeps the speed per second equal to move_speed. For
			// example, at 60 units/s and 0.02 s per frame, each point moves 1.2 units.
			point1.transform.Translate (0f, 0f, -move_speed * Time.deltaTime);
			point2.transform.Translate (0f, 0f, -move_speed * Time.deltaTime);
		}
	}

	void center7_trap_on() {

		// The speed is copied once at trigger time, so later changes to scroll_speed only take
		// effect on the next trigger.
		move_speed = GameObject.Find ("Player").GetComponent<PlayerMove>().scroll_speed;

		point_move_on = true;
	}

	void stage7_trap_reset() {
		point_move_on = false;
		point1.transform.localPosition = new Vector3 (0f, 10f, 500f);
		point2.transform.localPosition = new Vector3 (0f, 10f, 900f);
		meteo_random_position ();
	}

	void meteo_random_position() {
		// Each meteorite gets one of four offsets, 32 units up, right, down or left of its anchor.
		// The two are picked independently, so both can land on the same side.
		meteo_select1 = Random.Range(0,4);
		if (meteo_select1 == 0) {
			meteo_prefab1.transform.localPosition = new Vector3 (0,32f, 0);
		}
		if (meteo_select1 == 1) {
			meteo_prefab1.transform.localPosition = new Vector3 (32f,0, 0);
		}
		if (meteo_select1 == 2) { 
			meteo_prefab1.transform.localPosition = new Vector3 (0,-32f, 0);
		}
		if (meteo_select1 == 3) {
			meteo_prefab1.transform.localPosition = new Vector3 (-32f,0, 0);
		}
		
		meteo_select2 = Random.Range(0,4);
		if (meteo_select2 == 0) {
			meteo_prefab2.transform.localPosition = new Vector3 (0,32f, 0);
		}
		if (meteo_select2 == 1) {
			meteo_prefab2.transform.localPosition = new Vector3 (32f,0, 0);
		}
		if (meteo_select2 == 2) { 
			meteo_prefab2.transform.localPosition = new Vector3 (0,-32f, 0);
		}
		if (meteo_select2 == 3) {
			meteo_prefab2.transform.localPosition = new Vector3 (-32f,0, 0);
		}

		// GetComponentInChildren lets the Star_Center sit either on the named object or on one of
		// its children.
		GameObject.Find ("Star_P1_Center7").GetComponentInChildren<Star_Center> ().SendMessage ("star_reset");
		GameObject.Find ("Star_P2_Center7").GetComponentInChildren<Star_Center> ().SendMessage ("star_reset");
	}


}
