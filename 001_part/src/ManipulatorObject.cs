/*
 * Describes one particle manipulator: a shape test that decides whether a position falls inside
 * its area, plus a Clone that copies it with its own property objects. The settings are public and
 * serializable so they can be edited in the Inspector.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ManipulatorObject
{
	//EXPOSED
	public MANIPULATORTYPE type;
	public ManipulatorProperty property;
	public List<ManipulatorProperty> properties = new List<ManipulatorProperty>();
	public LayerMask affects;
	public Transform transform;
	public MANIPULATORSHAPE shape;
	public float size;
	public Bounds bounds;
	public float strength;
	public bool enabled = true;
	public bool inverseBounds = false;
	
	/// <summary>
	/// Box bounds are tested against the offset from the manipulator, so a position 1 unit right of
	/// mPosition is checked as (1,0,0). Spheres compare the distance with size, and inverseBounds
	/// flips either result.
	/// </summary>
	public virtual bool Contains(Vector3 position, Vector3 mPosition)
	{
		if(shape == MANIPULATORSHAPE.Box)
		{
			if(inverseBounds) return !bounds.Contains(position - mPosition);
			else return bounds.Contains(position - mPosition);
		}
		
		if(inverseBounds) return Vector3.Distance(position, mPosition) >= size;
		else return Vector3.Distance(position, mPosition) <= size;
	}
	
	public virtual ManipulatorObject Clone()
	{
		ManipulatorObject m = new ManipulatorObject();
		m.type = type;
		m.property = property.Clone();
		m.affects = affects;
		m.transform = transform;
		m.size = size;
		m.shape = shape;
		m.bounds = bounds;
		m.strength = strength;
		m.enabled = enabled;
		m.inverseBounds = inverseBounds;
		
		m.properties = new List<ManipulatorProperty>();
		for(int i=0, iLength = properties.Count; i<iLength; i++)
		{
			m.properties.Add(properties[i].Clone());
		}
		
		return m;
	}
}
