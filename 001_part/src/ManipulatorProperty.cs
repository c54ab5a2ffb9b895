/*
 * Holds the settings that one manipulator applies to particles, such as a velocity, a color, a
 * lifetime gradient, a size and a list of target transforms, and can make copies of them.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ManipulatorProperty
{
	//EXPOSED
	public MANIPULATORPROPERTYTYPE type;
	public MANIPULATORPROPERTYTRANSITION transition;
	public Vector3 velocity;
	public Color color = new Color(1, 1, 1, 1);
	public Gradient lifetimeColor;
	public float size = 1.0f;
	public List<Transform> targets = new List<Transform>();
	public int targetPointer = 0;
	public bool useLocalRotation;
	public bool onlyColorInRange = true;
	public bool keepColorAlphas = true;
	public bool onlyPositionInRange = true;
	public float zeroVelocityStrength = 1.0f;
	public float strength = 1.0f;
	public bool unfolded = true;
	
	/// <summary>
	/// Value fields are copied; lifetimeColor is a reference type, so the copy shares the same
	/// Gradient object.
	/// </summary>
	public virtual ManipulatorProperty Clone()
	{
		ManipulatorProperty p = new ManipulatorProperty();
		p.type = type;
		p.transition = transition;
		p.velocity = velocity;
		p.color = color;
		p.lifetimeColor = lifetimeColor;
		p.size = size;
		p.useLocalRotation = useLocalRotation;
		p.onlyColorInRange = onlyColorInRange;
		p.keepColorAlphas = keepColorAlphas;
		p.onlyPositionInRange = onlyPositionInRange;
		p.zeroVelocityStrength = zeroVelocityStrength;
		p.strength = strength;
		p.targetPointer = targetPointer;
		
		// A new list keeps the two target lists independent, though both still hold the same
		// Transform objects.
		p.targets = new List<Transform>();
		for(int i=0, iLength = targets.Count; i<iLength; i++)
		{
			p.targets.Add(targets[i]);
		}
		
		return p;
	}
}
