using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Paint object.
/// </summary>
[System.Serializable]
public class PaintObject
{
	/// <summary>
	/// The paint positions container.
	/// </summary>
	[HideInInspector]
	public List<PaintPosition> paintPositions;

	/// <summary>
	/// The position length (must match the attached particle container length).
	/// </summary>
	[HideInInspector]
	public int positionLength;

	/// <summary>
	/// The last paint position the brush was in.
	/// </summary>
	[HideInInspector]
	public Vector3 lastPaintPosition;

	/// <summary>
	/// The brush spacing.
	/// </summary>
	public float spacing;

	/// <summary>
	/// The paint layer mask.
	/// </summary>
	public LayerMask layerMask = -1;

	/// <summary>
	/// The paint brush. This has the paint brush texture and all the settings.
	/// </summary>
	public PlaygroundBrush brush;

	/// <summary>
	/// If false, the oldest paint is removed when the maximum paint positions are exceeded.
	/// </summary>
	public bool exceedMaxStopsPaint = false;

	/// <summary>
	/// If true, this PaintSystem has been initialized.
	/// </summary>
	public bool initialized;

	/// <summary>
	/// Initializes this Paint system.
	/// </summary>
	public virtual void Initialize()
	{
		paintPositions = new List<PaintPosition>();
		brush = new PlaygroundBrush();
		lastPaintPosition = Playground.initialTargetPosition;
		initialized = true;
	}

	/// <summary>
	/// Paint the specified Ray and color.
	/// </summary>
	/// <param name="ray">Ray.</param>
	/// <param name="color">The color to paint.</param>
	public virtual bool Paint(Ray ray, Color32 color)
	{
		var hitCheck = new RaycastHit ();
		if(Physics.Raycast(ray, out hitCheck, brush.distance, layerMask.value))
		{
			Paint(hitCheck.point, hitCheck.normal, hitCheck.transform, color);
			lastPaintPosition = hitCheck.point;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Paints at the specified position and normal, optionally attached to a parent.
	/// </summary>
	/// <param name="pos">Position.</param>
	/// <param name="norm">Norm.</param>
	/// <param name="parent">Parent.</param>
	/// <param name="color">Color.</param>
	public virtual int Paint(Vector3 pos, Vector3 norm, Transform parent, Color32 color)
	{
		var thisPaintPosition = new PaintPosition();
		if(parent)
		{
			thisPaintPosition.parent = parent;
			thisPaintPosition.initialPosition = parent.InverseTransformPoint(pos);
			thisPaintPosition.normal = parent.InverseTransformDirection(norm);
		}
		else
		{
			thisPaintPosition.initialPosition = pos;
			thisPaintPosition.normal = norm;
		}
		thisPaintPosition.color = color;
		thisPaintPosition.position = thisPaintPosition.initialPosition;
		thisPaintPosition.initialNormal = thisPaintPosition.normal;
		paintPositions.Add(thisPaintPosition);
		positionLength = paintPositions.Count;
		if(!exceedMaxStopsPaint && positionLength > Playground.reference.paintMaxPositions)
		{
			paintPositions.RemoveAt(0);
			positionLength = paintPositions.Count;
		}
		return positionLength - 1;
	}

	/// <summary>
	/// Erases the paint based on the position and radius.
	/// </summary>
	/// <param name="pos">Position.</param>
	/// <param name="radius">Radius.</param>
	public virtual bool Erase(Vector3 pos, float radius)
	{
		var hasErased = false;
		if(paintPositions == null || paintPositions.Count == 0) return false;
		for(int i = 0; i < paintPositions.Count; ++i)
		{
			if(Vector3.Distance(paintPositions[i].position, pos) < radius)
			{
				paintPositions.RemoveAt(i);
				i--;
				hasErased = true;
			}
		}
		positionLength = paintPositions.Count;
		return hasErased;
	}

	/// <summary>
	/// Erases the paint at the specified index.
	/// </summary>
	/// <returns><c>true</c>, if paint was erased, <c>false</c> otherwise.</returns>
	/// <param name="index">Index.</param>
	public virtual bool Erase(int index)
	{
		if(index >= 0 && index < positionLength)
		{
			paintPositions.RemoveAt(index);
			positionLength = paintPositions.Count;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Gets the position of the particle at the specified index.
	/// </summary>
	/// <returns>The position.</returns>
	/// <param name="index">Index.</param>
	public virtual Vector3 GetPosition(int index)
	{
		index %= positionLength;
		return paintPositions[index].position;
	}

	/// <summary>
	/// Gets the color of of the particle at the specified index.
	/// </summary>
	/// <returns>The color.</returns>
	/// <param name="index">Index.</param>
	public virtual Color32 GetColor(int index)
	{
		index %= positionLength;
		return paintPositions[index].color;
	}

	/// <summary>
	/// Gets the normal at the specified particle index.
	/// </summary>
	/// <returns>The normal.</returns>
	/// <param name="index">Index.</param>
	public virtual Vector3 GetNormal(int index)
	{
		index %= positionLength;
		return paintPositions[index].normal;
	}

	/// <summary>
	/// Gets the parent of the particle at the specified index.
	/// </summary>
	/// <returns>The parent.</returns>
	/// <param name="index">Index.</param>
	public virtual Transform GetParent(int index)
	{
		index %= positionLength;
		return paintPositions[index].parent;
	}

	/// <summary>
	/// Updates the paint in relation to its parent object.
	/// </summary>
	public virtual void Update()
	{
		for(int i = 0; i < paintPositions.Count; ++i)
		{
			if(paintPositions[i].parent == null) continue;
			Update(i);
		}
	}

	/// <summary>
	/// Updates a specific particle in relation to its parent object.
	/// </summary>
	/// <param name="index">Index.</param>
	public virtual void Update(int index)
	{
		index %= positionLength;
		if(!paintPositions[index].parent)
		{
			RemoveNonParented(index);
			return;
		}
		paintPositions[index].position = paintPositions[index].parent.TransformPoint(paintPositions[index].initialPosition);
		paintPositions[index].normal = paintPositions[index].parent.TransformDirection(paintPositions[index].initialNormal);
	}

	/// <summary>
	/// Removes the paint that currently doesn't have a parent.
	/// </summary>
	public virtual void RemoveNonParented()
	{
		for(int i = 0; i < paintPositions.Count; ++i)
		{
			if(paintPositions[i].parent == null)
			{
				paintPositions.RemoveAt (i);
				i--;
			}
		}
		positionLength = paintPositions.Count;
	}

	/// <summary>
	/// Removes a specific piece of paint if it does not have a parent.
	/// </summary>
	/// <returns><c>true</c> if the paint was removed. This doesn't necessarily mean a parent is found.</returns>
	/// <param name="index">Index.</param>
	public virtual bool RemoveNonParented(int index)
	{
		index %= positionLength;
		if(paintPositions[index].parent == null)
		{
			paintPositions.RemoveAt(index);
			positionLength = paintPositions.Count;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Clears all paint.
	/// </summary>
	public virtual void ClearPaint()
	{
		paintPositions = new List<PaintPosition>();
		positionLength = 0;
	}

	/// <summary>
	/// Clone this painting object.
	/// </summary>
	public virtual PaintObject Clone()
	{
		var thisClone = new PaintObject();
		if(paintPositions != null) thisClone.paintPositions = new List<PaintPosition>(paintPositions);
		thisClone.positionLength = positionLength;
		thisClone.lastPaintPosition = lastPaintPosition;
		thisClone.spacing = spacing;
		thisClone.layerMask = layerMask;
		if(brush != null) thisClone.brush = brush.Clone();
		else thisClone.brush = new PlaygroundBrush();
		thisClone.exceedMaxStopsPaint = exceedMaxStopsPaint;
		thisClone.initialized = initialized;
		return thisClone;
	}
}

/// <summary>
/// Paint position.
/// </summary>
[System.Serializable]
public class PaintPosition
{
	/// <summary>The current position.</summary>
	public Vector3 position;
	
	/// <summary>The color.</summary>
	public Color32 color;
	
	/// <summary>The normal.</summary>
	public Vector3 normal;
	
	/// <summary>The parent.</summary>
	public Transform parent;
	
	/// <summary>The initial position.</summary>
	public Vector3 initialPosition;
	
	/// <summary>The initial normal.</summary>
	public Vector3 initialNormal;
}
