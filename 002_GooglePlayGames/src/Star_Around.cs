/*
 * Spins a star at 90 degrees per second. StarDestroy hides its mesh, and Update counts elapsed
 * time until just past one second, then shows the mesh and clears the timer. A second call while
 * the star is hidden does not restart the count.
 */
using UnityEngine;
using System.Collections;//コルーチンで必須！！
public class Star_Around : MonoBehaviour {

	private bool star_cnt_on;
	private float star_cnt;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		this.transform.Rotate (0, 0, 90 * Time.deltaTime);
		if (star_cnt_on == true) {
			star_cnt += Time.deltaTime;
		}
		if (star_cnt > 1) {
			this.GetComponent<MeshRenderer> ().enabled = true;
			star_cnt_on = false;
			star_cnt = 0;
		}
	}

	void StarDestroy(){
		this.GetComponent<MeshRenderer> ().enabled = false;
		star_cnt_on = true;
	}

}
