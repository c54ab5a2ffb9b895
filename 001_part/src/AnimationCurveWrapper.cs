using UnityEngine;

/// <summary>
/// A lifetime size curve with the image that shows it in the GUI.
/// </summary>
[System.Serializable]
public class AnimationCurveWrapper
{
	public Texture2D image;
	public AnimationCurve animationCurve;
}
