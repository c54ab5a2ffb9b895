using UnityEngine;

public class Meteorite_Move : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        //回転
        transform.Rotate(-180*Time.deltaTime, -180*Time.deltaTime, 0);
	}
}
