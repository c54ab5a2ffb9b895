/*
 * Holds a scene object together with slots for its transform, rigidbody, id, mesh data and
 * normals, and only gameObject shows in the Inspector. The two subclasses differ only in renderer
 * type, one plain and one skinned.
 */
using UnityEngine;

[System.Serializable]
public class WorldObjectBase
{
	//EXPOSED
	public GameObject gameObject;
	[HideInInspector]
	public Transform transform;
	[HideInInspector]
	public Rigidbody rigidbody;
	[HideInInspector]
	public int cachedId;
	[HideInInspector]
	public MeshFilter meshFilter;
	[HideInInspector]
	public Mesh mesh;
	[HideInInspector]
	public Vector3[] vertexPositions;
	[HideInInspector]
	public Vector3[] normals;
}

[System.Serializable]
public class WorldObject : WorldObjectBase
{
	[HideInInspector]
	public Renderer renderer;
}

[System.Serializable]
public class SkinnedWorldObject : WorldObjectBase
{
	[HideInInspector]
	public SkinnedMeshRenderer renderer;
}
