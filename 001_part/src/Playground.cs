using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The scene's Particle Playground manager: holds the particle systems and manipulators of the scene
/// and offers the static functions the scripts use to create and change particle systems.
/// </summary>
[System.Serializable]
public class Playground : MonoBehaviour
{
	//STATIC
	public static string version = "1.0";
	public static Vector3 initialTargetPosition = new Vector3(0, -1000.0f, 0);
	public static int particlesQuantity;
	private static Playground instance;

	//EXPOSED
	public bool buildZeroAlphaPixels = false;
	public int paintMaxPositions = 10000;

	[HideInInspector]
	public List<PlaygroundParticles> particleSystems = new List<PlaygroundParticles>();
	[HideInInspector]
	public List<ManipulatorObject> manipulators = new List<ManipulatorObject>();

	/// <summary>
	/// The scene's Playground, created on first use.
	/// </summary>
	public static Playground reference
	{
		get
		{
			if(!instance) instance = new GameObject("Playground").AddComponent<Playground>();
			return instance;
		}
	}

	public virtual void Awake()
	{
		if(!instance) instance = this;
	}

	/// <summary>
	/// Creates a new particle system.
	/// </summary>
	public static PlaygroundParticles Particle()
	{
		PlaygroundParticles particles = PlaygroundParticles.CreateParticleObject("Particle Playground System " + particlesQuantity, Vector3.zero, Quaternion.identity, 1.0f, null);
		particlesQuantity++;
		return particles;
	}

	/// <summary>
	/// Gets the particle system at the specified index in the scene.
	/// </summary>
	public static PlaygroundParticles GetParticles(int i)
	{
		return reference.particleSystems[i];
	}

	/// <summary>
	/// Gets the manipulator at the specified index in the scene.
	/// </summary>
	public static ManipulatorObject GetManipulator(int i)
	{
		return reference.manipulators[i];
	}

	/// <summary>
	/// Creates a manipulator affecting the particle systems on the layers of the mask.
	/// </summary>
	public static ManipulatorObject ManipulatorObject(MANIPULATORTYPE type, LayerMask affects, Transform manipulatorTransform, float size, float strength)
	{
		ManipulatorObject manipulator = new ManipulatorObject();
		manipulator.type = type;
		manipulator.property = new ManipulatorProperty();
		manipulator.affects = affects;
		manipulator.transform = manipulatorTransform;
		manipulator.size = size;
		manipulator.strength = strength;
		reference.manipulators.Add(manipulator);
		return manipulator;
	}

	/// <summary>
	/// Sets the material the particle system renders with.
	/// </summary>
	public static void SetMaterial(PlaygroundParticles particles, Material material)
	{
		Renderer renderer = particles.particleSystemTransform.GetComponent<Renderer>();
		if(renderer) renderer.sharedMaterial = material;
	}

	/// <summary>
	/// Sets a mesh object to be used as a world object source.
	/// </summary>
	public static WorldObject WorldObject(PlaygroundParticles particles, Transform worldObjectTransform)
	{
		WorldObject worldObject = new WorldObject();
		worldObject.renderer = worldObjectTransform.GetComponent<Renderer>();
		worldObject.meshFilter = worldObjectTransform.GetComponent<MeshFilter>();
		SetSourceMesh(worldObject, worldObjectTransform, worldObjectTransform, worldObject.meshFilter.sharedMesh);
		particles.worldObject = worldObject;
		return worldObject;
	}

	/// <summary>
	/// Fills what a world object source and a skinned world object source share.
	/// </summary>
	static void SetSourceMesh(WorldObjectBase source, Transform meshTransform, Transform rigidbodyTransform, Mesh mesh)
	{
		source.gameObject = meshTransform.gameObject;
		source.transform = meshTransform;
		source.rigidbody = rigidbodyTransform.GetComponent<Rigidbody>();
		source.mesh = mesh;
		source.vertexPositions = mesh.vertices;
		source.normals = mesh.normals;
		source.cachedId = source.gameObject.GetInstanceID();
	}

	/// <summary>
	/// Sets a skinned mesh object to be used as a skinned world object source.
	/// </summary>
	public static SkinnedWorldObject SkinnedWorldObject(PlaygroundParticles particles, Transform skinnedWorldObjectTransform)
	{
		SkinnedWorldObject skinnedWorldObject = new SkinnedWorldObject();
		skinnedWorldObject.renderer = skinnedWorldObjectTransform.GetComponentInChildren<SkinnedMeshRenderer>();
		SetSourceMesh(skinnedWorldObject, skinnedWorldObject.renderer.transform, skinnedWorldObjectTransform, skinnedWorldObject.renderer.sharedMesh);
		particles.skinnedWorldObject = skinnedWorldObject;
		return skinnedWorldObject;
	}

	/// <summary>
	/// Adds a state built from an image to the particle system.
	/// </summary>
	public static ParticleState Add(PlaygroundParticles particles, Texture2D image, float scale, Vector3 offset, string stateName)
	{
		ParticleState state = new ParticleState();
		state.ConstructParticles(image, scale, offset, stateName, null);
		particles.states.Add(state);
		return state;
	}

	/// <summary>
	/// Adds a collision plane following the transform's position and up direction.
	/// </summary>
	public static PlaygroundCollider AddCollider(PlaygroundParticles particles, Transform colliderTransform)
	{
		PlaygroundCollider collider = new PlaygroundCollider();
		collider.transform = colliderTransform;
		collider.UpdatePlane(false);
		particles.colliders.Add(collider);
		return collider;
	}

	/// <summary>
	/// Sets the amount of particles and puts every particle on its source point.
	/// </summary>
	public static void SetParticleCount(PlaygroundParticles particles, int amount)
	{
		PlaygroundParticles.SetParticleCount(particles, amount);
	}

	/// <summary>
	/// Sets the lifetime and the lifetime sorting of the particles.
	/// </summary>
	public static void SetLifetime(PlaygroundParticles particles, float time)
	{
		PlaygroundParticles.SetLifetime(particles, time);
	}

	/// <summary>
	/// Paints at the position on the particle system's paint source. Returns the paint index.
	/// </summary>
	public static int Paint(PlaygroundParticles particles, Vector3 position, Vector3 normal, Transform parent, Color32 color)
	{
		int length = particles.paint.positionLength;
		int index = particles.paint.Paint(position, normal, parent, color);
		// Past the cap the oldest paint is dropped and the points shift down: the particles are put back on them
		if(particles.paint.positionLength == length) PlaygroundParticles.SetParticleCount(particles, particles.particleCount);
		if(particles.particleCount < particles.paint.positionLength) particles.particleCount = particles.paint.positionLength;
		return index;
	}

	/// <summary>
	/// Erases the paint within the radius of the position.
	/// </summary>
	public static bool Erase(PlaygroundParticles particles, Vector3 position, float radius)
	{
		if(!particles.paint.Erase(position, radius)) return false;
		// The points left shift down: the particles are put back on them
		PlaygroundParticles.SetParticleCount(particles, particles.particleCount);
		return true;
	}

	/// <summary>
	/// Gets the pixels of the texture, row by row from the bottom left.
	/// </summary>
	public static Color32[] GetPixels(Texture2D image)
	{
		return image.GetPixels32();
	}

	/// <summary>
	/// Returns the index of the largest value.
	/// </summary>
	public static int Largest(int[] values)
	{
		int largest = 0;
		for(int i=1; i<values.Length; i++)
		{
			if(values[i] > values[largest]) largest = i;
		}
		return largest;
	}

	/// <summary>
	/// Rebuilds the particle system to the length of its particle cache and puts its particles on their source.
	/// </summary>
	public static void Update(PlaygroundParticles particles)
	{
		if(particles.particleCache.particles != null) particles.particleCount = particles.particleCache.particles.Length;
		PlaygroundParticles.SetParticleCount(particles, particles.particleCount);
	}
}
