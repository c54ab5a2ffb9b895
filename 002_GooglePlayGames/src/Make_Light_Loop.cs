/*
 * At scene start, clones the basic_light_loop object once per anchor transform assigned in the
 * inspector and attaches each clone as a child of its anchor. Because each clone is parented, it
 * then moves, rotates and activates along with its anchor. Nothing runs after Start.
 */
using UnityEngine;

public class Make_Light_Loop : MonoBehaviour {

	public GameObject basic_light_loop;

	public Transform center3_light_p1;
	public Transform center3_light_p2;
	public Transform center5_light_p1;
	public Transform center5_light_p2;
	public Transform center7_light_p1;
	public Transform center7_light_p2;
	public Transform center7_light_p3;
	public Transform under3_light_p1;

	void Start () {
		//center3
		GameObject center3_1 =  GameObject.Instantiate (basic_light_loop) as GameObject;
		// Assigning parent keeps the clone's world rotation and scale. Zeroing localPosition
		// afterwards snaps it onto the anchor's origin; every clone below repeats these two steps.
		center3_1.transform.parent = center3_light_p1.transform;
		center3_1.transform.localPosition = new Vector3 (0f, 0f, 0f);

		GameObject center3_2 =  GameObject.Instantiate (basic_light_loop) as GameObject;
		center3_2.transform.parent = center3_light_p2.transform;
		center3_2.transform.localPosition = new Vector3 (0f, 0f, 0f);

		//center5
		GameObject center5_1 =  GameObject.Instantiate (basic_light_loop) as GameObject;
		center5_1.transform.parent = center5_light_p1.transform;
		center5_1.transform.localPosition = new Vector3 (0f, 0f, 0f);

		GameObject center5_2 =  GameObject.Instantiate (basic_light_loop) as GameObject;
		center5_2.transform.parent = center5_light_p2.transform;
		center5_2.transform.localPosition = new Vector3 (0f, 0f, 0f);

		//center7
		GameObject center7_1 =  GameObject.Instantiate (basic_light_loop) as GameObject;
		center7_1.transform.parent = center7_light_p1.transform;
		center7_1.transform.localPosition = new Vector3 (0f, 0f, 0f);

		GameObject center7_2 =  GameObject.Instantiate (basic_light_loop) as GameObject;
		center7_2.transform.parent = center7_light_p2.transform;
		center7_2.transform.localPosition = new Vector3 (0f, 0f, 0f);

		GameObject center7_3 =  GameObject.Instantiate (basic_light_loop) as GameObject;
		center7_3.transform.parent = center7_light_p3.transform;
		center7_3.transform.localPosition = new Vector3 (0f, 0f, 0f);

		//under3
		GameObject under3_1 =  GameObject.Instantiate (basic_light_loop) as GameObject;
		under3_1.transform.parent = under3_light_p1.transform;
		under3_1.transform.localPosition = new Vector3 (0f, 0f, 0f);

	}

	void Update () {

	}
}
