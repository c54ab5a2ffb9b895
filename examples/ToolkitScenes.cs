// The particle toolkit's example scenes: the objects its example scripts look up, with generated
// meshes and textures as placeholder art. Layers: 0 the particle systems, 8 what can be dragged or
// painted, 9 the robot, 10 the ground the particles collide with.
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Layer indices for objects; the masks below are built from them as 1 &lt;&lt; layer, so
	/// Interaction 8 gives mask 256, RobotLayer 9 gives 512 and GroundLayer 10 gives 1024.
	/// </summary>
	const int Interaction = 8, RobotLayer = 9, GroundLayer = 10;

	/// <summary>A named texture, pixel (x, y) from the bottom left.</summary>
	public static Texture2D Tex(string name, int w, int h, Func<int, int, Color> pixel)
	{
		Texture2D t = new Texture2D(w, h) { name = name };
		// Pixels are produced row by row from the bottom: index i maps to x = i % w, y = i / w, so
		// with w = 4, i = 5 gives (1, 1). The w*h array is in the order SetPixels32 reads, and
		// each Color is converted to Color32.
		t.SetPixels32(Enumerable.Range(0, w * h).Select(i => (Color32)pixel(i % w, i / w)).ToArray());
		return t;
	}

	/// <summary>A mesh over an (n+1) x (n+1) grid of (u, v) in 0..1, normals from the surface's slopes.</summary>
	public static Mesh Surface(string name, int n, Func<float, float, Vector3> point)
	{
		// The grid has n+1 samples per side, so n = 2 gives 9 vertices.
		int count = (n + 1) * (n + 1);
		Vector3[] v = new Vector3[count], normals = new Vector3[count];
		Vector2[] uv = new Vector2[count];
		const float e = 1e-3f;
		for (int i = 0; i < count; i++)
		{
			// a is the column and b the row, both divided by n; with n = 2, i = 5 gives a = 1, b =
			// 0.5. n must be at least 1, since n = 0 divides zero by zero and gives NaN
			// coordinates.
			float a = (float)(i % (n + 1)) / n, b = (float)(i / (n + 1)) / n;
			v[i] = point(a, b);
			uv[i] = new Vector2(a, b);
			// Central differences with step e give the v-tangent and u-tangent, and their cross
			// product is the normal. This samples point slightly outside 0..1, which works because
			// every lambda here is periodic or linear. For Field, (0,0,·) × (·,0,0) points up
			// along +y.
			normals[i] = Vector3.Cross(point(a, b + e) - point(a, b - e), point(a + e, b) - point(a - e, b)).normalized;
			// At a sphere's poles sin(πb) is 0, so the u-tangent vanishes and the cross product is
			// zero. The direction from the origin is used instead, which is (0,-1,0) at the bottom
			// pole.
			if (normals[i] == Vector3.zero) normals[i] = v[i].normalized;
		}
		return new Mesh { name = name, vertices = v, normals = normals, uv = uv };
	}
	public static Mesh Sphere(string name, int n, float r)
	{
		// b = 0 is the bottom (y = -r) and b = 1 the top; a sweeps once around the y axis.
		return Surface(name, n, (a, b) => new Vector3(Mathf.Cos(2 * Mathf.PI * a) * Mathf.Sin(Mathf.PI * b), -Mathf.Cos(Mathf.PI * b), Mathf.Sin(2 * Mathf.PI * a) * Mathf.Sin(Mathf.PI * b)) * r);
	}
	public static Mesh Torus(string name, int n, float r, float thickness)
	{
		// a runs around the ring of radius r and b around the tube of radius thickness; the ring
		// lies in the XZ plane.
		return Surface(name, n, (a, b) => new Vector3(Mathf.Cos(2 * Mathf.PI * a), 0, Mathf.Sin(2 * Mathf.PI * a)) * (r + thickness * Mathf.Cos(2 * Mathf.PI * b)) + Vector3.up * thickness * Mathf.Sin(2 * Mathf.PI * b));
	}
	/// <summary>
	/// A flat square of side size in the XZ plane at y = 0, centred on the origin.
	/// </summary>
	public static Mesh Field(string name, int n, float size) { return Surface(name, n, (a, b) => new Vector3(a - 0.5f, 0, b - 0.5f) * size); }

	/// <summary>A visible object with its own material, on a layer, with more components.</summary>
	static GameObject Body(string name, Vector3 position, Mesh mesh, Color color, int layer, params Type[] components)
	{
		GameObject go = Make(name, null, components);
		go.transform.position = position;
		go.layer = layer;
		go.AddComponent<MeshFilter>().sharedMesh = mesh;
		// Each body gets a new Material, so colouring one body leaves the others unchanged.
		go.AddComponent<MeshRenderer>().sharedMaterial = new Material(name) { color = color };
		return go;
	}

	static Camera RigCamera(GameObject rig, Vector3 position, Vector3 lookAt)
	{
		Camera cam = MainCamera(position);
		// LookAt runs before parenting. SetParent with worldPositionStays true then keeps the
		// camera's world position and aim under the rig.
		cam.transform.LookAt(lookAt);
		cam.transform.SetParent(rig.transform, true);
		return cam;
	}

	static GameObject Ground(float size, int layer)
	{
		GameObject ground = Make("Ground", null, typeof(BoxCollider));
		ground.layer = layer;
		ground.GetComponent<BoxCollider>().size = new Vector3(size, 1, size);
		// A box 1 high centred at y = -0.5 spans -1..0, so its top face is the y = 0 plane.
		ground.GetComponent<BoxCollider>().center = new Vector3(0, -0.5f, 0);
		return ground;
	}

	/// <summary>
	/// A two-key curve from value from at time 0 to value to at time 1.
	/// </summary>
	static AnimationCurve Curve(float from, float to) { return new AnimationCurve(new Keyframe(0, from), new Keyframe(1, to)); }
	static Texture2D Icon(string name, Color color) { return Tex(name, 4, 4, (x, y) => color); }

	static void FeaturesScene()
	{
		GameObject rig = Make("Features", null, typeof(PlaygroundExampleFeatures));
		PlaygroundExampleFeatures f = rig.GetComponent<PlaygroundExampleFeatures>();
		RigCamera(rig, new Vector3(0, 4, -14), Vector3.zero);
		f.worldObjectCreationPosition = Make("World Object Spawn", null).transform;
		f.worldObjectCreationPosition.position = new Vector3(0, 3, -2);
		Mesh[] shapes = { Sphere("Sphere", 10, 1), Torus("Torus", 12, 1, 0.4f), Field("Tile", 6, 2) };
		f.worldObjects = shapes.Select((m, i) =>
		{
			GameObject go = Body(m.name, new Vector3(0, 3, -2), m, Color.gray, Interaction, typeof(Rigidbody), typeof(SphereCollider));
			go.GetComponent<Rigidbody>().useGravity = true;
			// Every shape, the flat tile included, gets the same unit-radius sphere collider.
			go.GetComponent<SphereCollider>().radius = 1;
			// All three shapes start at the spawn point, but only the first (the sphere) is
			// active.
			go.SetActive(i == 0);
			return go.transform;
		}).ToArray();
		f.worldObjectImages = shapes.Select(m => Icon(m.name + " Icon", Color.gray)).ToArray();

		GameObject robot = Make("Robot", null, typeof(Animator), typeof(BoxCollider));
		robot.layer = RobotLayer;
		robot.transform.position = new Vector3(3, 1, 2);
		robot.GetComponent<BoxCollider>().size = new Vector3(1, 2, 1);
		f.skinnedWorldObjectVisibleMaterial = new Material("Robot Visible");
		f.skinnedWorldObjectInvisibleMaterial = new Material("Robot Invisible") { color = Color.clear };
		SkinnedMeshRenderer skin = Make("Robot Body", robot.transform, typeof(SkinnedMeshRenderer)).GetComponent<SkinnedMeshRenderer>();
		skin.sharedMesh = Surface("Robot", 8, (a, b) => new Vector3(Mathf.Cos(2 * Mathf.PI * a) * 0.4f, b * 2 - 1, Mathf.Sin(2 * Mathf.PI * a) * 0.4f));
		skin.sharedMaterial = f.skinnedWorldObjectVisibleMaterial;
		f.skinnedWorldObjectTransform = robot.transform;
		f.skinnedWorldObjectGameObject = robot;
		f.robotLayer = 1 << RobotLayer;

		GameObject manipulator = Body("Manipulator", new Vector3(0, 3, -2), Sphere("Manipulator", 6, 0.5f), Color.white, Interaction, typeof(Rigidbody), typeof(SphereCollider));
		f.manipulatorGuiSizeTransform = Body("Manipulator Size", Vector3.zero, Field("Disc", 2, 1), Color.gray, 0).transform;
		f.manipulatorGuiSizeTransform.SetParent(manipulator.transform, false);
		manipulator.SetActive(false);
		f.manipulatorTransform = manipulator.transform;
		f.manipulatorType = MANIPULATORTYPE.Attractor;
		// Mask 1 is the bit for layer 0, the particle systems' layer.
		f.manipulatorMask = 1;
		f.manipulatorSize = 5;
		f.manipulatorStrength = 20;

		f.camTarget = Make("Camera Target", null).transform;
		f.clampRect = new Rect(-6, 0.5f, 12, 8);
		f.interactionLayer = 1 << Interaction;
		f.planeCollider = Ground(40, GroundLayer).transform;
		f.particleCollisionLayer = 1 << GroundLayer;
		f.smallLabel = new GUIStyle();
		f.smallButton = new GUIStyle();
		f.stateImages = new[]
		{
			Tex("Ring", 16, 16, (x, y) => Mathf.Abs(new Vector2(x - 7.5f, y - 7.5f).magnitude - 5) < 1.5f ? Color.red : Color.clear),
			Tex("Cross", 16, 16, (x, y) => x == 7 || x == 8 || y == 7 || y == 8 ? Color.blue : Color.clear),
		};
		// A ramp from x / 15: column 0 is white times 0 and column 15 is full white. Color
		// multiplication scales alpha too, so the left edge is transparent black.
		f.stateDepthmap = Tex("Depth", 16, 16, (x, y) => Color.white * (x / 15f));
		f.stateGuiImages = Enumerable.Range(0, 4).Select(i => Icon("State " + i + " Icon", Color.white)).ToArray();
		Func<string, Color, Color, GradientWrapper> gradient = (name, from, to) =>
		{
			Gradient g = new Gradient();
			g.SetKeys(new[] { new GradientColorKey(from, 0), new GradientColorKey(to, 1) }, new[] { new GradientAlphaKey(from.a, 0), new GradientAlphaKey(to.a, 1) });
			// The 8x1 preview samples the gradient at x / 7, so its first pixel is time 0 and its
			// last is time 1.
			return new GradientWrapper { image = Tex(name, 8, 1, (x, y) => g.Evaluate(x / 7f)), gradient = g };
		};
		f.lifetimeColors = new[] { gradient("White Fade", Color.white, Color.clear), gradient("Fire", Color.yellow, Color.red), gradient("Ice", Color.white, Color.blue) };
		// Each tuple is a name, a start size and an end size, turned into an icon and a linear
		// curve.
		f.lifetimeSizes = new[] { Tuple.Create("Even", 1f, 1f), Tuple.Create("Grow", 0f, 1f), Tuple.Create("Shrink", 1f, 0f) }
			.Select(c => new AnimationCurveWrapper { image = Icon(c.Item1, Color.white), animationCurve = Curve(c.Item2, c.Item3) }).ToArray();
		f.lifetimeVelocities = new[] { Tuple.Create("Rise", 0f, 4f), Tuple.Create("Fall", 0f, -4f), Tuple.Create("Drift", 4f, 0f) }
			.Select(c => new Vector3AnimationCurveWrapper { image = Icon(c.Item1, Color.white), vector3AnimationCurve = new Vector3AnimationCurve { x = Curve(c.Item2, c.Item2), y = Curve(0, c.Item3), z = Curve(0, 0) } }).ToArray();
		f.materials = new[] { new Material("Additive"), new Material("Multiply"), new Material("Vertex") };
	}

	static void PaintScene()
	{
		GameObject rig = Make("Paint", null, typeof(PlaygroundExamplePaint));
		PlaygroundExamplePaint p = rig.GetComponent<PlaygroundExamplePaint>();
		RigCamera(rig, new Vector3(0, 12, -16), Vector3.zero);
		// The ground is put on the Interaction layer so paintMask (1 << Interaction) hits it.
		Ground(20, Interaction);
		p.paintMask = 1 << Interaction;
		p.clampRect = new Rect(-4, 0.5f, 8, 5);
		p.eraseRadius = 1.5f;
		p.interactionObjects = new[] { Body("Box", new Vector3(-3, 0.5f, 2), Field("Box", 1, 1), Color.gray, Interaction, typeof(Rigidbody), typeof(BoxCollider)), Body("Ball", new Vector3(3, 0.5f, 2), Sphere("Ball", 8, 0.5f), Color.gray, Interaction, typeof(Rigidbody), typeof(SphereCollider)) }
			.Select(go => go.GetComponent<Rigidbody>()).ToArray();
		foreach (Rigidbody rb in p.interactionObjects)
		{
			// The chained assignment sets useGravity to true first and then copies that true into
			// isKinematic.
			rb.isKinematic = rb.useGravity = true;
			Playground.ManipulatorObject(MANIPULATORTYPE.Repellent, 1, rb.transform, 2, 0);
		}
		PlaygroundParticles particles = PlaygroundParticles.CreateParticleObject("Paint Particles", Vector3.zero, Quaternion.identity, 0.1f, new Material("Paint"));
		particles.source = SOURCE.Paint;
		particles.particleCount = 0;
		particles.lifetime = 2;
		Color[] colors = { Color.red, Color.green, Color.blue, Color.yellow };
		string[] names = { "Red", "Green", "Blue", "Yellow" };
		for (int i = 0; i < colors.Length; i++)
			Body(names[i], new Vector3(i * 2 - 3, 5, 6), Sphere(names[i], 4, 0.5f), colors[i], 0, typeof(SphereCollider), typeof(Colorpicker));
	}

	static void ThunderScene()
	{
		GameObject rig = Make("Thunder", null, typeof(PlaygroundExampleThunder));
		RigCamera(rig, new Vector3(0, 6, -16), Vector3.zero);
		Ground(30, GroundLayer);
		Transform scenery = Body("Scenery Light", Vector3.zero, Sphere("Spot", 4, 0.2f), Color.white, 0, typeof(Light)).transform;
		rig.GetComponent<PlaygroundExampleThunder>().sceneryLight = scenery;
		GameObject thunder = Body("Thunder Light", new Vector3(0, 3, 0), Sphere("Flash", 4, 0.2f), Color.white, 0, typeof(Light));
		thunder.GetComponent<Light>().enabled = false;
		Playground.ManipulatorObject(MANIPULATORTYPE.Repellent, 1, thunder.transform, 6, 40);
		// The attractor around the scenery light is created and then disabled at once.
		Playground.ManipulatorObject(MANIPULATORTYPE.Attractor, 1, scenery, 4, 20).enabled = false;
		GameObject field = Body("Field", new Vector3(0, 0.1f, 0), Field("Field", 20, 16), Color.green, 0);
		PlaygroundParticles particles = PlaygroundParticles.CreateParticleObject("Thunder Particles", Vector3.zero, Quaternion.identity, 0.1f, new Material("Spark"));
		Playground.WorldObject(particles, field.transform);
		particles.source = SOURCE.WorldObject;
		// The count is read from particles.worldObject, so this line must stay after the
		// Playground.WorldObject call that passes the field's transform. The field mesh has
		// (20+1)² = 441 vertices.
		particles.particleCount = particles.worldObject.vertexPositions.Length;
		particles.lifetime = 3;
		particles.collision = true;
		particles.collisionMask = 1 << GroundLayer;
	}

	static void MeshScene()
	{
		MainCamera(new Vector3(0, 0, -10));
		Make("Procedural Mesh", null, typeof(PlaygroundExampleProceduralMesh));
		Texture2D stripes = Tex("Stripes", 8, 8, (x, y) => y % 2 == 0 ? Color.red : Color.white);
		Texture2D checker = Tex("Checker", 8, 8, (x, y) => (x + y) % 2 == 0 ? Color.blue : Color.yellow);
		// The mesh, texture and vector arrays are paired by index: the sphere with the stripes and
		// the torus with the checker.
		PlaygroundParticles particles = MeshParticles.CreateMeshParticles(new[] { Sphere("Sphere", 12, 1.5f), Torus("Torus", 10, 1.5f, 0.5f) }, new[] { stripes, checker }, null,
			"Mesh Particles", Vector3.zero, Quaternion.identity, 1, new[] { Vector3.zero, Vector3.zero }, new Material("Particles"));
		MeshParticles.Add(particles, Field("Plane", 12, 3), 1, Vector3.zero, "Plane", null);
		MeshParticles.Add(particles, Sphere("Small Sphere", 6, 1), checker, 1, Vector3.zero, "Small Sphere", null);
		particles.applyInitialLocalVelocity = true;
		// Min and max are the same vector, so every particle gets the same local velocity of
		// Vector3.forward.
		particles.initialLocalVelocityMin = particles.initialLocalVelocityMax = Vector3.forward;
		particles.lifetime = 2;
	}
}
