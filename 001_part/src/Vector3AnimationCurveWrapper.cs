using UnityEngine;

/// <summary>
/// A lifetime velocity curve with the image that shows it in the GUI.
/// </summary>
[System.Serializable]
public class Vector3AnimationCurveWrapper
{
	public Texture2D image;
	public Vector3AnimationCurve vector3AnimationCurve;
}
