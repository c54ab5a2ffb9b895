/*
 * Spins this object about z at a per-instance speed of 10 to 44 degrees per second, picked once in
 * Start.
 */
using UnityEngine;
using System.Collections;//コルーチンで必須！！
public class Stage_Center6_Trap : MonoBehaviour {

	private int move_speed;

	// Use this for initialization
	void Start () {
		move_speed = Random.Range (10, 45);
	}
	
	// Update is called once per frame
	void Update () {
		this.transform.Rotate (0, 0, move_speed * Time.deltaTime);
	}
}
