/*
 * Three flags, one per axis, mark which axes are constrained.
 */
using UnityEngine;

[System.Serializable]
public class PlaygroundAxisConstraints
{
	public bool x;
	public bool y;
	public bool z;
}
