/*
 * Sets the animator's JumpDown flag while this object overlaps a trigger named JumpTrigger and
 * clears it on exit; the match is by exact object name.
 */
using UnityEngine;

public class AnimTriggers : MonoBehaviour {

	Animator animator;

	// Use this for initialization
	void Start () {
		animator = this.gameObject.GetComponent<Animator>();
	}

	void OnTriggerEnter(Collider col) {
		if(col.gameObject.name == "JumpTrigger") {
			animator.SetBool("JumpDown", true);
		}
	}

	void OnTriggerExit(Collider col) {
		if(col.gameObject.name == "JumpTrigger") {
			animator.SetBool("JumpDown", false);
		}
	}
}
