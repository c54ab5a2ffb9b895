using UnityEngine;

/// <summary>
/// A lifetime color gradient with the image that shows it in the GUI.
/// </summary>
[System.Serializable]
public class GradientWrapper
{
	public Texture2D image;
	public Gradient gradient;
}
