using UnityEngine;

public class Explosion_Stone : MonoBehaviour {

	private bool   ex_cnt_on;
	private float  ex_cnt ;
 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (ex_cnt_on) {
			ex_cnt += Time.deltaTime;
		}

		if (ex_cnt > 1) {
			GetComponent<MeshRenderer>().enabled = true;
			ex_cnt = 0;
			ex_cnt_on = false;
		}
	}

	void Explosion () {
		ex_cnt_on = true;
		ex_cnt = 0;
	}

}
