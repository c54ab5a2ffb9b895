using UnityEngine;
/// <summary>
/// A painting brush used on a PaintSystem.
/// </summary>
[System.Serializable]
public class PlaygroundBrush
{
	/// <summary>
	/// The image of the brush.
	/// </summary>
	public Texture2D texture;

	/// <summary>
	/// The paint brush's texture scale (mulitplies width and height).
	/// </summary>
	public float scale = 1;

	/// <summary>
	/// The detail level.
	/// </summary>
	public BRUSHDETAIL detail = BRUSHDETAIL.High;

	/// <summary>
	/// The distance that the brush reaches.
	/// </summary>
	public float distance = 10000;

	/// <summary>
	/// The brush colors.
	/// </summary>
	[HideInInspector]
	public Color32[] color;

	/// <summary>
	/// The length of the Color array.
	/// </summary>
	[HideInInspector]
	public int colorLength;

	/// <summary>
	/// Sets the image to use.
	/// </summary>
	/// <param name="newTexture">New texture.</param>
	public virtual void SetTexture(Texture2D newTexture)
	{
		texture = newTexture;
		Construct();
	}

	/// <summary>
	/// Constructs the texture into a color array.
	/// </summary>
	public virtual void Construct()
	{
		color = Playground.GetPixels(texture);
		colorLength = color.Length;
	}

	/// <summary>
	/// Gets the color at the specified index.
	/// </summary>
	/// <returns>The color.</returns>
	/// <param name="index">Index.</param>
	public virtual Color32 GetColor(int index)
	{
		index %= colorLength;
		return color[index];
	}

	/// <summary>
	/// Sets the the pixel color at the specified index.
	/// </summary>
	/// <param name="c">C.</param>
	/// <param name="index">Index.</param>
	public virtual void SetColor(Color32 c, int index)
	{
		color[index] = c;
	}

	/// <summary>
	/// Clone this paintbrush.
	/// </summary>
	public virtual PlaygroundBrush Clone()
	{
		var thisClone = new PlaygroundBrush ();
		thisClone.texture = texture;
		thisClone.scale = scale;
		thisClone.detail = detail;
		thisClone.distance = distance;
		if(color != null) thisClone.color = color.Clone () as Color32[];
		thisClone.colorLength = colorLength;
		return thisClone;
	}
}
