/*
 * Keeps a plane that follows a transform: UpdatePlane places it through the transform's position,
 * facing its up direction, and does nothing when there is no transform.
 */
using UnityEngine;

[System.Serializable]
public class PlaygroundCollider
{
	//EXPOSED
	public bool enabled = true;
	public Transform transform;
	public Plane plane = new Plane();
	
	public virtual void UpdatePlane(bool delta)
	{
		if(!transform) return;
		plane.SetNormalAndPosition(transform.up, transform.position);
	}
	
	public virtual PlaygroundCollider Clone()
	{
		PlaygroundCollider c = new PlaygroundCollider();
		c.enabled = enabled;
		c.transform = transform;
		c.plane = new Plane(plane.normal, plane.distance);
		return c;
	}
}
