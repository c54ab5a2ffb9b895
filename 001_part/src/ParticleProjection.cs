/*
 * Projects the pixels of a texture onto scene geometry. Each kept pixel becomes a point on a grid
 * in projectionTransform's space, a ray is cast forward from it, and the hit point, normal and hit
 * transform are stored for that pixel. Construct allocates the arrays that Update and the getters
 * index, so it must run first. Initialize runs Construct and, when liveUpdate is off, projects
 * every point once; with liveUpdate on, nothing is projected there.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ParticleProjection
{
	//PRIVATE
	[HideInInspector]
	private Color32[] sourceColors;
	[HideInInspector]
	private Vector3[] sourcePositions;
	[HideInInspector]
	private Vector3[] targetPositions;
	[HideInInspector]
	private Vector3[] targetNormals;
	[HideInInspector]
	private Transform[] targetParents;
	
	//EXPOSED
	public Texture2D projectionTexture;
	public Vector2 projectionOrigin;
	public Transform projectionTransform;
	public float projectionDistance = 1000.0f;
	public float projectionScale = 0.1f;
	public LayerMask projectionMask = -1;
	public float surfaceOffset;
	public bool liveUpdate = true;
	
	[HideInInspector]
	public bool initialized = false;
	[HideInInspector]
	public int colorLength, positionLength;

	//CLASS METHODS
	public virtual void Initialize()
	{
		// Without a texture nothing is built and initialized stays false.
		if(!projectionTexture) return;
		Construct(projectionTexture, projectionTransform);
		if(!liveUpdate) Update();
		initialized = true;
	}
	
	public virtual void Construct(Texture2D image, Transform transform)
	{
		List<Color32> colorList = new List<Color32>();
		List<Vector3> positionList = new List<Vector3>();
		
		sourceColors = Playground.GetPixels(image);
		bool buildZeroAlphaPixels = false;
		if(Playground.reference) buildZeroAlphaPixels = Playground.reference.buildZeroAlphaPixels;
		
		int x = 0;
		int y = 0;
		for(int i=0; i<sourceColors.Length; i++)
		{
			// Fully transparent pixels are dropped unless the shared Playground setting keeps
			// them, so the kept arrays can be shorter than the texture.
			if(buildZeroAlphaPixels || sourceColors[i].a != 0)
			{
				colorList.Add(sourceColors[i]);
				// Pixels are read row by row, with x wrapping at image.width. With width 4 and
				// scale 0.1, pixel 5 lands at x=1, y=1, which is (0.1, 0.1, 0).
				positionList.Add(new Vector3(x*projectionScale, y*projectionScale, 0));
			}
			x++;
			x %= image.width;
			if(x == 0 && i != 0) y++;
		}
		
		sourceColors = colorList.ToArray();
		sourcePositions = positionList.ToArray();
		colorList = null;
		positionList = null;
		
		targetPositions 	= new Vector3[sourcePositions.Length];
		targetNormals 		= new Vector3[sourcePositions.Length];
		targetParents 		= new Transform[sourcePositions.Length];
		positionLength 		= sourcePositions.Length;
		colorLength 		= sourceColors.Length;
		projectionTexture 	= image;
		projectionTransform = transform;
	}
	
	public virtual void Update()
	{
		for(int i=0, iLength=positionLength; i<iLength; i++) Update(i);
	}
	
	public virtual void Update(int index)
	{
		// Indices wrap, so any non-negative index maps onto a kept pixel; positionLength must be
		// above zero, or the modulo throws.
		index = index%positionLength;
		
		RaycastHit hit = new RaycastHit();
		Vector3 raycastOrigin = projectionTransform.TransformPoint(sourcePositions[index] + (Vector3)projectionOrigin);

		if(Physics.Raycast(raycastOrigin, projectionTransform.forward, out hit, projectionDistance, projectionMask))
		{
			// Lifting the point along the normal keeps it off the surface: a hit at (0,0,5) with
			// normal up and surfaceOffset 0.2 stores (0,0.2,5).
			targetPositions[index] = hit.point + hit.normal * surfaceOffset;
			targetNormals[index] = hit.normal;
			targetParents[index] = hit.transform;
		}
		else
		{
			targetPositions[index] = Playground.initialTargetPosition;
			targetNormals[index] = Vector3.forward;
			targetParents[index] = null;
		}
	}
	
	public virtual Color32 GetColor(int index)
	{
		index = index % colorLength;
		return sourceColors[index];
	}
	
	public virtual Vector3 GetPosition(int index)
	{
		index = index % positionLength;
		return targetPositions[index];
	}
	
	public virtual Vector3 GetNormal(int index)
	{
		index = index % positionLength;
		return targetNormals[index];
	}
	
	public virtual Transform GetParent(int index)
	{
		index = index % positionLength;
		return targetParents[index];
	}
}
