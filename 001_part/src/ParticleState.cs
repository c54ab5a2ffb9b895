/*
 * Stores a fixed target shape for particles as parallel arrays of colors, positions and normals,
 * built from a texture's pixels or from a mesh's vertices. Initialize picks the builder from which
 * of stateMesh and stateTexture are set, and only the texture-only path applies a depthmap.
 * Positions are stored unscaled with the offset already added. stateScale is applied when they are
 * read, and GetParentedPosition also moves them into stateTransform's space. Getters wrap their
 * index, while setters write to the given index directly.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ParticleState
{
	//PRIVATE
	[HideInInspector]
	private Color32[] color;
	[HideInInspector]
	private Vector3[] position;
	[HideInInspector]
	private Vector3[] normals;

	//PUBLIC
	public Texture2D stateTexture;
	public Texture2D stateDepthmap;
	public float stateDepthmapStrength = 1.0f;
	public Mesh stateMesh;
	public string stateName;
	public float stateScale;
	public Vector3 stateOffset;
	public Transform stateTransform;
	[HideInInspector]
	public bool initialized = false;
	[HideInInspector]
	public int colorLength, positionLength;
	
	//CLASS METHODS
	public virtual void Initialize()
	{
		if(!stateMesh && stateTexture)
		{
			ConstructParticles(stateTexture, stateScale, stateOffset, stateName, stateTransform);
			if(stateDepthmap) SetDepthmap();
		}
		else if(stateMesh && stateTexture) ConstructParticles(stateMesh, stateTexture, stateScale, stateOffset, stateName, stateTransform);
		else if(stateMesh && !stateTexture) ConstructParticles(stateMesh, stateScale, stateOffset, stateName, stateTransform);
		else Debug.Log("State Texture or State Mesh returned null. Please assign an object to State: " + stateName + ".");
		
		// This marks the state initialized even when neither source was assigned and nothing was
		// built.
		initialized = true;
	}

	public virtual void ConstructParticles(Texture2D image, float scale, Vector3 offset, string newStateName, Transform newStateTransform)
	{
		List<Color32> colorList = new List<Color32>();
		List<Vector3> positionList = new List<Vector3>();
		
		color = Playground.GetPixels(image);
		bool buildZeroAlphaPixels = false;
		if(Playground.reference) buildZeroAlphaPixels = Playground.reference.buildZeroAlphaPixels;
		
		int x = 0;
		int y = 0;
		for(int i=0; i<color.Length; i++)
		{
			if(buildZeroAlphaPixels || color[i].a != 0)
			{
				colorList.Add(color[i]);
				// Pixels sit one unit apart, so with a width of 4, pixel 5 sits at (1,1,0) plus
				// the offset, before stateScale is applied.
				positionList.Add(new Vector3(x, y, 0) + offset);
			}
			x++;
			x %= image.width;
			if(x == 0 && i != 0) y++;
		}
		
		color = colorList.ToArray();
		position = positionList.ToArray();
		colorList = null;
		positionList = null;
		
		normals = new Vector3[position.Length];
		for(int i=0, iLength=normals.Length; i<iLength; i++)
		{
			// A flat image has no surface data, so every point faces forward.
			normals[i] = Vector3.forward;
		}
		
		stateTransform = newStateTransform;
		stateTexture = image;
		colorLength = color.Length;
		positionLength = position.Length;
		stateScale = scale;
		stateOffset = offset;
		stateName = newStateName;
		initialized = true;
	}
	
	public virtual void ConstructParticles(Mesh mesh, Texture2D texture, float scale, Vector3 offset, string newStateName, Transform newStateTransform)
	{
		position = mesh.vertices.Clone() as Vector3[];
		normals = mesh.normals.Clone() as Vector3[];
		Vector2[] uv = mesh.uv.Clone() as Vector2[];
		color = new Color32[uv.Length];
		for(int i=0; i<position.Length; i++)
		{
			position[i] = position[i] + offset;
			// Each vertex takes the texture color sampled bilinearly at its UV, so the color array
			// is sized by the UV count.
			color[i] = (Color32)texture.GetPixelBilinear(uv[i].x, uv[i].y);
		}
	
		stateMesh = mesh;
		stateTransform = newStateTransform;
		colorLength = color.Length;
		positionLength = position.Length;
		stateScale = scale;
		stateOffset = offset;
		stateName = newStateName;
		initialized = true;
	}
	
	public virtual void ConstructParticles(Mesh mesh, float scale, Vector3 offset, string newStateName, Transform newStateTransform)
	{
		position = mesh.vertices.Clone() as Vector3[];
		normals = mesh.normals.Clone() as Vector3[];
		// With no texture, the colors stay at the default Color32, with all channels zero.
		color = new Color32[position.Length];
		for(int i=0; i<position.Length; i++)
		{
			position[i] = position[i] + offset;
		}
	
		stateMesh = mesh;
		stateTransform = newStateTransform;
		colorLength = color.Length;
		positionLength = position.Length;
		stateScale = scale;
		stateOffset = offset;
		stateName = newStateName;
		initialized = true;
	}
	
	public virtual void SetDepthmap()
	{
		Color32[] stateDepthmapPixels = Playground.GetPixels(stateDepthmap);
		float grayscale = 0;
		for(int i=0, iLength=stateDepthmapPixels.Length; i<iLength; i++)
		{
			// The channel sum is divided as integers, so r=10, g=10, b=11 gives 10, not 10.33.
			grayscale = (stateDepthmapPixels[i].r + stateDepthmapPixels[i].g + stateDepthmapPixels[i].b)/3;
			// Brighter pixels push points further back: gray 255 with strength 1 lowers z by 1,
			// and depth pixel i affects position i modulo the position count.
			position[i % position.Length].z -= ((grayscale*stateDepthmapStrength/255));
		}
	}
	
	public virtual Color32 GetColor(int index)
	{
		index = index % colorLength;
		return color[index];
	}
	
	public virtual Vector3 GetPosition(int index)
	{
		index = index % positionLength;
		// Scale is applied here rather than stored, so changing stateScale rescales every read
		// without rebuilding.
		return position[index] * stateScale;
	}
	
	public virtual Vector3 GetNormal(int index)
	{
		index = index % positionLength;
		return normals[index];
	}
	
	public virtual Color32[] GetColors()
	{
		// Copies are returned, so callers cannot alter the stored arrays through them.
		return color.Clone() as Color32[];
	}
	
	public virtual Vector3[] GetPositions()
	{
		return position.Clone() as Vector3[];
	}
	
	public virtual Vector3[] GetNormals()
	{
		return normals.Clone() as Vector3[];
	}
	
	public virtual void SetColor(int index, Color32 c)
	{
		// Unlike the getters, the setters do not wrap the index, so it must be below the array
		// length.
		color[index] = c;
	}
	
	public virtual void SetPosition(int index, Vector3 v)
	{
		position[index] = v;
	}
	
	public virtual void SetNormal(int index, Vector3 v)
	{
		normals[index] = v;
	}
	
	public virtual Vector3 GetParentedPosition(int index)
	{
		index = index % positionLength;
		// The position is scaled first and then moved from stateTransform's local space into world
		// space, so stateTransform must be assigned.
		return stateTransform.TransformPoint(position[index] * stateScale);
	}

	public virtual ParticleState Clone()
	{
		ParticleState p = new ParticleState();
		// The arrays are copied, while the textures, mesh and transform are shared with the
		// original.
		p.color = color.Clone() as Color32[];
		p.position = position.Clone() as Vector3[];
		p.normals = normals.Clone() as Vector3[];
		p.stateName = stateName;
		p.stateScale = stateScale;
		p.stateTexture = stateTexture;
		p.stateDepthmap = stateDepthmap;
		p.stateDepthmapStrength = stateDepthmapStrength;
		p.stateMesh = stateMesh;
		p.stateOffset = stateOffset;
		p.colorLength = colorLength;
		p.positionLength = positionLength;
		p.stateTransform = stateTransform;
		
		return p;
	}
}
