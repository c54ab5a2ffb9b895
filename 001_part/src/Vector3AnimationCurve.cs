/*
 * Groups three curves so that one time value yields a Vector3, with each axis read from its own
 * curve. Clone builds new curves from the keyframes, so a copy can be edited on its own.
 */
using UnityEngine;

[System.Serializable]
public class Vector3AnimationCurve
{
	//EXPOSED
	public AnimationCurve x;
	public AnimationCurve y;
	public AnimationCurve z;
	
	public virtual Vector3 Evaluate(float time)
	{
		return new Vector3(x.Evaluate(time), y.Evaluate(time), z.Evaluate(time));
	}
	
	public virtual Vector3AnimationCurve Clone()
	{
		Vector3AnimationCurve v = new Vector3AnimationCurve();
		v.x = new AnimationCurve(x.keys);
		v.y = new AnimationCurve(y.keys);
		v.z = new AnimationCurve(z.keys);
		return v;
	}
}
