/*
 * Tests for a particle toolkit: its example scenes driven through Host pointer, key and axis
 * commands, its state, paint, projection and manipulator classes called directly, and its
 * simulation rules checked on tiny systems. Line builds a fresh world with one system on a row of
 * red points, so each rule test sets only the fields it needs. Shown reads back the particles the
 * system displays. At and Drag turn world points into Host's top-down screen coordinates.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ToolkitTests
{
	/// <summary>
	/// Looked up on each use, so after a reset it returns the new system (checked by NotSame).
	/// </summary>
	static PlaygroundParticles First { get { return Playground.GetParticles(0); } }

	static ParticleSystem.Particle[] Shown(PlaygroundParticles p)
	{
		// Sized to the current particleCount, then filled from the live particle system.
		ParticleSystem.Particle[] a = new ParticleSystem.Particle[p.shurikenParticleSystem.particleCount];
		p.shurikenParticleSystem.GetParticles(a);
		return a;
	}

	/// <summary>Sends a pointer command at the screen point of a world position.</summary>
	static void At(string command, Vector3 world)
	{
		Vector3 s = Camera.main.WorldToScreenPoint(world);
		// WorldToScreenPoint counts y up from the bottom while Host commands count from the top,
		// hence Screen.height - s.y.
		Host.Command(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", command, s.x, Screen.height - s.y));
	}

	static void Drag(Vector3 world, float dy)
	{
		At("mouse", world);
		Scene.Run("press 0", "frames 2");
		Vector3 s = Camera.main.WorldToScreenPoint(world);
		// Moves the pointer dy pixels up the screen while the button is held, then releases.
		Host.Command(string.Format(CultureInfo.InvariantCulture, "mouse {0} {1}", s.x, Screen.height - s.y - dy));
		Scene.Run("frames 1", "release 0", "frames 1");
	}

	/// <summary>Within the clamp rect (x and z by its x range, y by its y range), give or take one step.</summary>
	static void InRect(Rigidbody rb, Rect r)
	{
		// One frame's travel at 60 frames a second plus 0.01: at a speed of 12, the margin is
		// 0.21.
		float step = rb.velocity.magnitude / 60 + 0.01f;
		Assert.InRange(rb.position.x, r.xMin - step, r.xMax + step);
		Assert.InRange(rb.position.z, r.xMin - step, r.xMax + step);
		Assert.InRange(rb.position.y, r.yMin - step, r.yMax + step);
	}

	/// <summary>A reset world with one system of `count` particles on a state of `points` red points along x, lifetime 100.</summary>
	static PlaygroundParticles Line(int points, int count)
	{
		// Resets without loading a scene. Burst sorting has every particle born at once, and a
		// lifetime of 100 keeps them from being reborn during a short test.
		Host.Out = TextWriter.Null;
		Host.Reset();
		PlaygroundParticles p = Playground.Particle();
		Playground.Add(p, Scenes.Tex("line", points, 1, (x, y) => Color.red), 1, Vector3.zero, "line");
		p.sorting = SORTING.Burst;
		p.lifetime = 100;
		Playground.SetParticleCount(p, count);
		return p;
	}

	// ---- the example's scenes ----

	[Fact]
	public void FeaturesStartsWithWorldObjectSkinnedObjectFourStatesColliderAndManipulator()
	{
		Scene.Load("features");
		Scene.Run("frames 2");
		PlaygroundParticles p = First;
		Assert.Equal(SOURCE.WorldObject, p.source);
		Assert.Equal("Sphere", p.worldObject.gameObject.name);
		Assert.Equal("Robot", p.skinnedWorldObject.mesh.name);
		Assert.Equal(4, p.states.Count);
		// The states differ: point 5 of state 2 lies further back in z than in state 0.
		Assert.True(p.states[2].GetPosition(5).z < p.states[0].GetPosition(5).z);
		Assert.Single(p.colliders);
		Assert.False(Playground.GetManipulator(0).enabled);
		Assert.Equal("Additive", p.GetComponent<Renderer>().sharedMaterial.name);
		Assert.Contains("count 1000", Host.ScreenText());
		Vector3 centre = p.worldObject.transform.position;
		// Particles are born on the sphere's surface, within 0.5 to 1.5 of its centre.
		Assert.All(Shown(p), q => Assert.InRange(Vector3.Distance(q.position, centre), 0.5f, 1.5f));
		Scene.NoErrors();
	}

	[Fact]
	public void FeaturesGuiControlsChangeTheSystem()
	{
		Scene.Load("features");
		PlaygroundExampleFeatures f = Scene.Find<PlaygroundExampleFeatures>("Features");
		// Clicks hit the example's GUI controls by screen position; the asserts after each group
		// show what they change.
		Scene.Run("frames 2", "click 150 110", "click 50 130");
		PlaygroundParticles p = First;
		Assert.Equal("Torus", p.worldObject.gameObject.name);
		Assert.False(p.worldObject.renderer.enabled);
		Assert.False(GameObject.Find("Sphere"));
		Scene.Run("click 170 150");
		Assert.Equal(169, p.particleCount);
		Scene.Run("click 1 210", "click 139 250");
		Assert.Equal(500, p.particleCount);
		// The overflow offset slider ends near 10 on x.
		Assert.InRange(p.overflowOffset.x, 9.5f, 10);
		Scene.Run("click 50 1430", "click 250 1390", "click 150 1330", "click 150 1290", "click 50 1220", "click 40 1130", "click 150 600", "frames 30");
		Assert.Same(f.lifetimeSizes[1].animationCurve, p.lifetimeSize);
		Assert.Equal(-20, p.gravity.y);
		Assert.True(p.collision);
		Assert.Same(f.lifetimeColors[1].gradient, p.lifetimeColor);
		Assert.Equal("Multiply", p.GetComponent<Renderer>().sharedMaterial.name);
		Assert.Equal(SORTING.Linear, p.sorting);
		Assert.Equal(5, p.updateRate);
		// Collision keeps particles from falling below the ground while gravity is -20.
		Assert.All(Shown(p), q => { Assert.InRange(q.color.b, 0, 10); Assert.True(q.position.y > -0.1f); });
		Scene.Run("click 50 380", "click 50 400");
		Assert.False(p.emit);
		Assert.False(p.calculate);

		// States: Lerp, state 1, then state 2 with its depth strength and a longer transition
		Scene.Run("click 250 90", "click 150 170", "click 150 130");
		Assert.Equal(SOURCE.State, p.source);
		Assert.Equal(TRANSITION.Lerp, p.transition);
		Assert.Equal(1, p.activeState);
		Scene.Run("click 250 130", "click 90 170", "click 250 210", "click 50 250");
		Assert.Equal(2, p.activeState);
		Assert.InRange(p.states[2].stateDepthmapStrength, 15, 17);
		Assert.Equal(TRANSITION.Fade, p.transition);
		Assert.InRange(p.transitionTime, 5, 5.1f);

		// Manipulator tab, About, Minimize and back, Reset
		Scene.Run("click 150 30", "click 250 110", "click 179 130", "click 130 150");
		ManipulatorObject m = Playground.GetManipulator(0);
		Assert.True(m.enabled);
		Assert.Equal(MANIPULATORTYPE.Repellent, m.type);
		Assert.InRange(m.size, 29, 30);
		Assert.InRange(m.strength, 49, 51);
		Assert.True(GameObject.Find("Manipulator"));
		Scene.Run("click 250 30", "frames 1");
		Assert.Contains("TextArea \"Particle Playground v1.0", Host.ScreenText());
		Scene.Run("click 250 10", "frames 1");
		Assert.Contains("Button \">>\"", Host.ScreenText());
		Scene.Run("click 250 10", "click 150 10", "frames 1");
		// Reset replaces the system with a new one back on its world object.
		Assert.NotSame(p, First);
		Assert.Equal(SOURCE.WorldObject, First.source);
		Scene.NoErrors();
	}

	[Fact]
	public void FeaturesCameraTurnsZoomsKnocksTheRobotAndDragsObjectsWithinTheClampRect()
	{
		Scene.Load("features");
		Scene.Run("frames 2", "axis Vertical 1", "axis Horizontal 1", "key Q", "frames 30", "axis Vertical 0", "axis Horizontal 0");
		Transform rig = GameObject.Find("Features").transform;
		// 30 frames of both axes and Q turn the rig to 25 by 310 degrees and widen the view to 80;
		// 60 frames of E narrow it to 26.
		Assert.Equal(25, rig.eulerAngles.x, 1);
		Assert.Equal(310, rig.eulerAngles.y, 1);
		Assert.Equal(80, Camera.main.fieldOfView);
		Scene.Run("keyup Q", "key E", "frames 60", "keyup E");
		Assert.Equal(26, Camera.main.fieldOfView);

		PlaygroundExampleFeatures f = Scene.Find<PlaygroundExampleFeatures>("Features");
		Rigidbody sphere = Scene.Find<Rigidbody>("Sphere");
		At("mouse", sphere.position);
		Scene.Run("press 0", "frames 2");
		// Pressing on the sphere attaches a Fixed Joint, which is removed on release.
		Assert.True(GameObject.Find("Fixed Joint"));
		// Held, the sphere follows the pointer up
		float y = sphere.position.y;
		At("mouse", sphere.position + 2 * Vector3.up);
		Scene.Run("frames 20");
		Assert.True(sphere.position.y > y + 1);
		At("mouse", sphere.position + Vector3.up);
		Scene.Run("frames 1", "release 0", "frames 1");
		Assert.False(GameObject.Find("Fixed Joint"));
		// Released while moving, the sphere is thrown, then kept inside the clamp rect on every
		// one of the next 120 frames.
		Assert.True(sphere.velocity.magnitude > 10);
		for (int i = 0; i < 120; i++) { Scene.Run("frames 1"); InRect(sphere, f.clampRect); }

		Scene.Run("click 150 90", "frames 30");
		Animator robot = Scene.Find<Animator>("Robot");
		At("mouse", robot.transform.position);
		Scene.Run("press 0", "frames 1");
		// Knock is on only while the robot is pressed.
		Assert.True(robot.GetBool("Knock"));
		Scene.Run("release 0", "frames 1");
		Assert.False(robot.GetBool("Knock"));
		Scene.NoErrors();
	}

	[Fact]
	public void PaintPaintsInThePickedColourErasesAndLiftsObjects()
	{
		Scene.Load("paint");
		Scene.Run("frames 2");
		// Picks blue from the swatches, then paints a stroke 3 units long, which leaves six
		// points.
		At("click", GameObject.Find("Blue").transform.position);
		Scene.Run("frames 40");
		Vector3 spot = new Vector3(0, 0, -2);
		At("mouse", spot);
		Scene.Run("press 0", "frames 3");
		At("mouse", spot + 3 * Vector3.right);
		Scene.Run("frames 3", "release 0", "frames 1");
		PlaygroundParticles p = First;
		Assert.Equal(6, p.paint.positionLength);
		Assert.Equal(6, Shown(p).Length);
		Assert.All(Shown(p), q => { Assert.Equal(new Color32(0, 0, 255, 255).ToString(), q.color.ToString()); Assert.Equal(0, q.position.y, 2); });
		// Erasing the first three points puts their particles on the three left at once, with no push
		At("mouse", spot);
		Scene.Run("press 1", "frames 1", "release 1");
		// Erasing at the start leaves three points; even after 150 frames the particles stay on
		// those three at x 3.
		Assert.Equal(3, p.paint.positionLength);
		Assert.All(Shown(p), q => Assert.Equal(3, q.position.x, 1));
		Scene.Run("frames 150");
		Assert.Equal(3, Shown(p).Length);
		Assert.All(Shown(p), q => Assert.Equal(3, q.position.x, 1));
		At("mouse", spot + 3 * Vector3.right);
		Scene.Run("press 1", "frames 1", "release 1", "frames 1");
		Assert.Equal(0, p.paint.positionLength);
		Assert.Empty(Shown(p));

		PlaygroundExamplePaint script = Scene.Find<PlaygroundExamplePaint>("Paint");
		Rigidbody ball = Scene.Find<Rigidbody>("Ball");
		// A left drag on the ball paints points parented to it, and the second manipulator then
		// has strength 10.
		Drag(ball.position, 200);
		Assert.Same(ball.transform, p.paint.paintPositions[0].parent);
		Scene.Run("frames 1");
		Assert.Equal(10, Playground.GetManipulator(1).strength);
		for (int i = 0; i < 120; i++) { Scene.Run("frames 1"); InRect(ball, script.clampRect); }
		// A parented point follows its parent: its position is the ball's transform applied to its
		// initial position.
		Assert.Equal(ball.transform.TransformPoint(p.paint.paintPositions[0].initialPosition), p.paint.GetPosition(0));
		Scene.NoErrors();
	}

	[Fact]
	public void ColorpickerFadesOnHoverAndPicksItsColourOnClick()
	{
		Scene.Load("paint");
		Scene.Run("frames 2");
		Material red = Scene.Find<Renderer>("Red").sharedMaterial;
		At("mouse", GameObject.Find("Red").transform.position);
		Scene.Run("frames 1");
		// Hovering turns the swatch black, and it fades back toward red while the pointer stays;
		// moving away restores red at once.
		Assert.Equal(Color.black, red.color);
		Scene.Run("frames 10");
		Assert.InRange(red.color.r, 0.1f, 0.99f);
		Scene.Run("mouse 540 1900", "frames 1");
		Assert.Equal(Color.red, red.color);
		At("click", GameObject.Find("Red").transform.position);
		// Clicking picks red and briefly shows some green, which is gone 40 frames later.
		Assert.Equal(Color.red, (Color)PlaygroundExamplePaint.selectedColor);
		Assert.InRange(red.color.g, 0.01f, 1);
		Scene.Run("frames 40");
		Assert.Equal(1, red.color.r, 2);
		Assert.Equal(0, red.color.g, 2);
		Scene.NoErrors();
	}

	[Fact]
	public void ThunderFlashesAtRandomAndTheSceneryLightFollowsThePointer()
	{
		Scene.Load("thunder");
		ManipulatorObject thunder = Playground.GetManipulator(0), scenery = Playground.GetManipulator(1);
		Light light = Scene.Find<Light>("Thunder Light");
		int dark = 0, flashes = 0;
		bool lit = false;
		var places = new System.Collections.Generic.HashSet<Vector3>();
		for (int i = 0; i < 300; i++)
		{
			Scene.Run("frames 1");
			// The thunder light is on exactly when the thunder manipulator is enabled.
			Assert.Equal(thunder.enabled, light.enabled);
			if (!thunder.enabled) { dark++; lit = false; continue; }
			if (!lit) flashes++;
			lit = true;
			Vector3 at = thunder.transform.position;
			Assert.True(Mathf.Abs(at.x) <= 12 && Mathf.Abs(at.y) <= 5 && Mathf.Abs(at.z) <= 10);
			places.Add(at);
		}
		Assert.InRange(dark, 1, 299);
		Assert.True(flashes > 1);
		// Each flash is at a new place inside a box of ±12, ±5 and ±10, so distinct places equal
		// flashes; flashes lift particles above y 1.
		Assert.Equal(flashes, places.Count);
		Assert.True(Shown(First).Max(q => q.position.y) > 1);

		Vector3 spot = new Vector3(2, 0, 1);
		At("mouse", spot);
		Scene.Run("frames 1");
		// The scenery light follows the pointer's point in the scene within 0.01.
		Assert.InRange(Vector3.Distance(spot, GameObject.Find("Scenery Light").transform.position), 0, 0.01f);
		Assert.False(scenery.enabled);
		// Pressing enables the scenery manipulator, and releasing disables it; Mouse X and Q turn
		// the rig to 350 and set the view to 70.
		Scene.Run("press 0", "frames 1");
		Assert.True(scenery.enabled);
		Scene.Run("release 0", "axis Mouse X 1", "key Q", "frames 6");
		Assert.False(scenery.enabled);
		Assert.Equal(350, GameObject.Find("Thunder").transform.eulerAngles.y, 1);
		Assert.Equal(70, Camera.main.fieldOfView, 1);
		Scene.NoErrors();
	}

	[Fact]
	public void ProceduralMeshBuildsStatesFromMeshesAndResets()
	{
		Scene.Load("mesh");
		Scene.Run("frames 1");
		PlaygroundParticles p = First;
		// The first state has 169 points; the Plane state has transparent black colour, so
		// particles built from it would have no colour.
		Assert.Equal(169, p.particleCount);
		Assert.Equal(new[] { 169, 121, 169, 49 }, p.states.Select(s => s.positionLength));
		Assert.Equal("Plane", p.states[2].stateName);
		Assert.Equal(new Color32(0, 0, 0, 0).ToString(), p.states[2].GetColor(0).ToString());
		Assert.All(Shown(p), q => { Assert.Equal(255, q.color.r); Assert.Equal(1.5f, q.position.magnitude, 1); });
		Scene.Run("frames 120");
		// Particles start red on the sphere at radius 1.5; after 120 frames some have moved beyond
		// 2.
		Assert.True(Shown(p).Max(q => q.position.magnitude) > 2);
		// Reborn particles leave the sphere along its normals, on every side
		Assert.All(Shown(p), q => Assert.True(q.position.magnitude > 1.49f));
		Assert.True(Shown(p).Min(q => q.position.z) < -2);
		// This click resets the system back onto the sphere.
		Scene.Run("click 50 20");
		Assert.NotSame(p, First);
		Assert.All(Shown(First), q => Assert.Equal(1.5f, q.position.magnitude, 1));
		Scene.NoErrors();
	}

	// ---- the first commit's classes ----

	[Fact]
	public void ParticleStateBuildsFromImagesMeshesTexturesAndDepthMapsAndClones()
	{
		// Line is called only for the reset world and Playground.reference.
		Line(1, 1);
		Texture2D image = Scenes.Tex("image", 3, 2, (x, y) => x == 1 && y == 0 ? Color.clear : new Color(x / 2f, y, 0));
		ParticleState s = new ParticleState();
		s.ConstructParticles(image, 2, new Vector3(-1, 0, 0), "image", null);
		// The clear pixel is skipped, leaving 5 of 6. Index 1 is pixel (2, 0), pure red from x / 2
		// = 1, and with scale 2 and offset -1 it lands at x 2.
		Assert.Equal(5, s.positionLength);
		Assert.Equal(new Vector3(2, 0, 0), s.GetPosition(1));
		Assert.Equal(new Color32(255, 0, 0, 255).ToString(), s.GetColor(1).ToString());
		// Zero-alpha pixels now count, so all 6 are built. Pixel (1, 0) lands at x 0, and its
		// depth value 0.2 at strength 5 and scale 2 gives z -2.
		Playground.reference.buildZeroAlphaPixels = true;
		s.stateDepthmap = Scenes.Tex("depth", 6, 1, (x, y) => Color.white * (x / 5f));
		s.stateDepthmapStrength = 5;
		s.Initialize();
		Assert.Equal(6, s.positionLength);
		Assert.Equal(new Vector3(0, 0, -2), s.GetPosition(1));

		Mesh mesh = Scenes.Field("mesh", 1, 2);
		ParticleState m = new ParticleState();
		m.ConstructParticles(mesh, 1, Vector3.one, "mesh", new GameObject("holder").transform);
		Assert.Equal(mesh.vertices[3] + Vector3.one, m.GetParentedPosition(3));
		// A mesh with no texture gives transparent black; with the green texture, green.
		Assert.Equal(new Color32(0, 0, 0, 0).ToString(), m.GetColor(3).ToString());
		m.ConstructParticles(mesh, Scenes.Tex("green", 2, 2, (x, y) => Color.green), 1, Vector3.zero, "textured", null);
		Assert.Equal(new Color32(0, 255, 0, 255).ToString(), m.GetColor(3).ToString());
		// The clone keeps its own positions, so moving point 0 in m leaves the copy unchanged.
		ParticleState copy = m.Clone();
		m.SetPosition(0, Vector3.one);
		Assert.Equal(Vector3.one, m.GetPosition(0));
		Assert.Equal(mesh.vertices[0], copy.GetPosition(0));
		Assert.Equal("textured", copy.stateName);
		mesh.uv = new Vector2[0];
		// With no UVs the texture cannot be sampled, and the colour is transparent black again.
		m.ConstructParticles(mesh, 1, Vector3.zero, "no uv", null);
		Assert.Equal(new Color32(0, 0, 0, 0).ToString(), m.GetColor(3).ToString());
	}

	[Fact]
	public void PaintObjectPaintsAlongRaysFollowsParentsErasesClearsAndClones()
	{
		Line(1, 1);
		GameObject wall = new GameObject("Wall", typeof(BoxCollider));
		wall.transform.position = new Vector3(0, 0, 5);
		PaintObject paint = new PaintObject();
		paint.Initialize();
		paint.brush.SetTexture(Scenes.Tex("brush", 2, 1, (x, y) => Color.green));
		Ray ray = new Ray(Vector3.zero, Vector3.forward);
		Assert.True(paint.Paint(ray, Color.red));
		// The ray from the origin meets the unit box's front face at z 4.5.
		Assert.Equal(new Vector3(0, 0, 4.5f), paint.lastPaintPosition);
		paint.brush.distance = 4;
		// A brush distance of 4 ends short of 4.5, and a mask without the wall's layer misses it
		// too.
		Assert.False(paint.Paint(ray, Color.red));
		paint.brush.distance = 10;
		paint.layerMask = 1 << 5;
		Assert.False(paint.Paint(ray, Color.red));
		wall.transform.position += Vector3.right;
		paint.Update();
		// The painted point is parented to the wall, so Update carries it 1 to the right; its
		// normal faces back along the ray.
		Assert.Equal(new Vector3(1, 0, 4.5f), paint.GetPosition(0));
		Assert.Equal(Vector3.back, paint.GetNormal(0));

		PaintObject copy = paint.Clone();
		// The clone owns its brush, which holds the brush texture's two colours, and its positions
		// do not take later paint.
		Assert.NotSame(paint.brush, copy.brush);
		Assert.Equal(2, copy.brush.colorLength);
		paint.Paint(new Vector3(5, 0, 0), Vector3.up, null, Color.blue);
		Assert.Single(copy.paintPositions);
		// Erase removes only points within the radius of the given spot.
		Assert.False(paint.Erase(Vector3.zero, 0.5f));
		Assert.True(paint.Erase(new Vector3(1, 0, 4.5f), 0.5f));
		Assert.Equal(1, paint.positionLength);
		Assert.Equal(new Vector3(5, 0, 0), paint.GetPosition(0));
		paint.Paint(new Vector3(6, 0, 0), Vector3.up, wall.transform, Color.blue);
		paint.Paint(new Vector3(7, 0, 0), Vector3.up, null, Color.blue);
		Assert.True(paint.RemoveNonParented(2));
		Assert.Equal(new Vector3(5, 0, 0), paint.GetPosition(2));
		paint.RemoveNonParented();
		// After the removals the point painted on the wall is at index 1.
		Assert.Same(wall.transform, paint.GetParent(1));
		paint.ClearPaint();
		Assert.Equal(0, paint.positionLength);
	}

	[Fact]
	public void ProjectionCastsPixelsOntoSurfacesAndSendsMissesToTheInitialTarget()
	{
		Line(1, 1);
		GameObject wall = new GameObject("Wall", typeof(BoxCollider));
		wall.transform.position = new Vector3(0, 0, 5);
		ParticleProjection projection = new ParticleProjection
		{
			projectionTexture = Scenes.Tex("p", 2, 2, (x, y) => x == 1 && y == 1 ? Color.clear : new Color(x, y, 1)),
			projectionTransform = new GameObject("Projector").transform,
			projectionScale = 1, surfaceOffset = 0.1f, liveUpdate = false,
		};
		projection.Initialize();
		Assert.Equal(3, projection.positionLength);
		// Pixel (0, 0) hits the wall at z 4.5 and is pulled back 0.1 along the normal to 4.4.
		Assert.Equal(new Vector3(0, 0, 4.4f), projection.GetPosition(0));
		Assert.Equal(Vector3.back, projection.GetNormal(0));
		Assert.Same(wall.transform, projection.GetParent(0));
		// Pixel (1, 0), magenta, misses the unit-wide wall and goes to the initial target with no
		// parent.
		Assert.Equal(Playground.initialTargetPosition, projection.GetPosition(1));
		Assert.Null(projection.GetParent(2));
		Assert.Equal(new Color32(255, 0, 255, 255).ToString(), projection.GetColor(1).ToString());
	}

	[Fact]
	public void ManipulatorsContainCloneAndPullOrPushParticlesOnTheirLayers()
	{
		ManipulatorObject m = new ManipulatorObject { size = 2, property = new ManipulatorProperty() };
		// A sphere of size 2 holds (1, 1, 0) but not (2, 1, 0); inverseBounds flips the answer.
		Assert.True(m.Contains(new Vector3(1, 1, 0), Vector3.zero));
		Assert.False(m.Contains(new Vector3(2, 1, 0), Vector3.zero));
		m.inverseBounds = true;
		Assert.True(m.Contains(new Vector3(2, 1, 0), Vector3.zero));
		m.shape = MANIPULATORSHAPE.Box;
		m.bounds = new Bounds(Vector3.zero, new Vector3(4, 1, 1));
		// Box bounds are centred on the manipulator's position: half width 2 takes in x 11.9, half
		// height 0.5 leaves out y 0.6.
		Assert.False(m.Contains(new Vector3(11.9f, 0, 0), new Vector3(10, 0, 0)));
		m.inverseBounds = false;
		Assert.True(m.Contains(new Vector3(11.9f, 0, 0), new Vector3(10, 0, 0)));
		Assert.False(m.Contains(new Vector3(10, 0.6f, 0), new Vector3(10, 0, 0)));
		m.properties.Add(new ManipulatorProperty { strength = 3 });
		// The clone gets its own property objects, so changing them leaves the original's values.
		ManipulatorObject copy = m.Clone();
		copy.properties[0].strength = 4;
		copy.property.size = 9;
		Assert.Equal(3, m.properties[0].strength);
		Assert.Equal(1, m.property.size);
		Assert.Equal(m.bounds.size, copy.bounds.size);

		// One particle at the origin, a manipulator of strength 6 two units to its right: its velocity after a frame
		Func<MANIPULATORTYPE, int, float, bool, float> pull = (type, mask, size, enabled) =>
		{
			PlaygroundParticles p = Line(1, 1);
			Transform t = new GameObject("Manipulator").transform;
			t.position = new Vector3(2, 0, 0);
			Playground.ManipulatorObject(type, mask, t, size, 6).enabled = enabled;
			Host.Frames(1);
			return Shown(p)[0].velocity.x;
		};
		// Attractor and Repellent change the velocity by 0.1 either way; the gravitational one
		// gives a quarter of that at distance 2.
		Assert.Equal(0.1f, pull(MANIPULATORTYPE.Attractor, 1, 5, true), 4);
		Assert.Equal(-0.1f, pull(MANIPULATORTYPE.Repellent, 1, 5, true), 4);
		Assert.Equal(0.025f, pull(MANIPULATORTYPE.AttractorGravitational, 1, 5, true), 4);
		// No pull when the mask leaves out layer 0, when size 1 does not reach 2 units, or when
		// disabled.
		Assert.Equal(0, pull(MANIPULATORTYPE.Attractor, 1 << 3, 5, true));
		Assert.Equal(0, pull(MANIPULATORTYPE.Attractor, 1, 1, true));
		Assert.Equal(0, pull(MANIPULATORTYPE.Attractor, 1, 5, false));
	}

	// ---- the simulation's rules ----

	[Fact]
	public void ParticlesAreBornAtTheirSourceFallAndAreBornAgainAfterTheirLifetime()
	{
		PlaygroundParticles p = Line(4, 4);
		Playground.SetLifetime(p, 1);
		p.gravity = new Vector3(0, -6, 0);
		Host.Frames(30);
		ParticleSystem.Particle[] a = Shown(p);
		Assert.Equal(4, a.Length);
		for (int i = 0; i < 4; i++)
		{
			Assert.Equal(i, a[i].position.x, 4);
			// Velocity gains 6 / 60 = 0.1 per frame and position moves by velocity / 60, so after
			// 30 frames y = -0.1 × (1 + … + 30) / 60 = -0.775.
			Assert.Equal(-0.775f, a[i].position.y, 3);
			Assert.Equal(new Color32(255, 0, 0, 255).ToString(), a[i].color.ToString());
		}
		Host.Frames(32);
		// At 62 frames the 1 s lifetime has ended, and the particles are reborn at the source.
		Assert.All(Shown(p), q => Assert.InRange(q.position.y, -0.05f, 0));
		PlaygroundCache copy = p.playgroundCache.Clone();
		Assert.Equal(p.playgroundCache.initialVelocity, copy.initialVelocity);
		Assert.Equal(p.playgroundCache.initialLocalVelocity, copy.initialLocalVelocity);
	}

	[Fact]
	public void SortingSetsTheTimeUntilEachParticleIsBornAgain()
	{
		PlaygroundParticles p = Line(4, 4);
		Func<SORTING, float[]> offsets = sorting =>
		{
			p.sorting = sorting;
			Playground.SetLifetime(p, 4);
			return p.playgroundCache.lifetimeOffset.Select(o => (float)Math.Round(o, 3)).ToArray();
		};
		// Lifetime 4 over 4 particles gives steps of 1: Burst has none, Reversed counts down,
		// ScrambledLinear shuffles them.
		Assert.Equal(new float[] { 0, 0, 0, 0 }, offsets(SORTING.Burst));
		Assert.Equal(new float[] { 3, 2, 1, 0 }, offsets(SORTING.Reversed));
		Assert.Equal(new float[] { 0, 1, 2, 3 }, offsets(SORTING.ScrambledLinear).OrderBy(o => o));
		Assert.All(offsets(SORTING.Scrambled), o => Assert.InRange(o, 0, 4));
		p.nearestNeighborOrigin = 3;
		// Offsets grow with distance from point 3: points at 3, 2, 1 and 0 away give 4 × d / 3 =
		// 4, 2.667, 1.333, 0.
		Assert.Equal(new float[] { 4, 2.667f, 1.333f, 0 }, offsets(SORTING.NearestNeighbor));
		Assert.Equal(new float[] { 0, 1.333f, 2.667f, 4 }, offsets(SORTING.NearestNeighborReversed));
		Assert.Equal(new float[] { 0, 1, 2, 3 }, offsets(SORTING.Linear));
		Host.Frames(1);
		// One frame (0.017 s) later, particle 0 with no offset shows a full 4 and the others their
		// offset less a frame, e.g. 1 - 0.017 = 0.983.
		Assert.Equal(new[] { 4, 0.983f, 1.983f, 2.983f }, Shown(p).Select(q => (float)Math.Round(q.lifetime, 3)));
	}

	[Fact]
	public void ParticlesBeyondTheSourcePointsRepeatThemShiftedByTheOverflowOffset()
	{
		PlaygroundParticles p = Line(2, 2);
		p.overflowOffset = new Vector3(0, 1, 0);
		Playground.SetParticleCount(p, 6);
		Vector3[] expected = { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(1, 1, 0), new Vector3(0, 2, 0), new Vector3(1, 2, 0) };
		// Particle i takes point i % 2 shifted by i / 2 times the offset.
		Assert.Equal(expected, Shown(p).Select(q => q.position));
	}

	[Fact]
	public void ChangingStateMovesTheParticlesAsTheTransitionSays()
	{
		// From a red point at the origin to a blue one at (0, 2, 0) over a second
		Func<TRANSITION, int, ParticleSystem.Particle> after = (transition, frames) =>
		{
			PlaygroundParticles p = Line(1, 1);
			Playground.Add(p, Scenes.Tex("up", 2, 3, (x, y) => x == 0 && y == 2 ? Color.blue : Color.clear), 1, Vector3.zero, "up");
			p.transition = transition;
			Host.Frames(1);
			p.activeState = 1;
			Host.Frames(frames);
			return Shown(p)[0];
		};
		ParticleSystem.Particle q = after(TRANSITION.None, 1);
		// With no transition it jumps to the new point and colour at once.
		Assert.Equal(new Vector3(0, 2, 0), q.position);
		Assert.Equal(new Color32(0, 0, 255, 255).ToString(), q.color.ToString());
		// Lerp is halfway after 31 frames: y 1 with colour between red and blue.
		q = after(TRANSITION.Lerp, 31);
		Assert.Equal(1, q.position.y, 3);
		Assert.InRange(q.color.r, 120, 135);
		Assert.InRange(q.color.b, 120, 135);
		// Fade stays in place while fading out for the first half second, then appears at the new
		// point and fades in.
		q = after(TRANSITION.Fade, 16);
		Assert.Equal(Vector3.zero, q.position);
		Assert.Equal(255, q.color.r);
		Assert.InRange(q.color.a, 120, 135);
		q = after(TRANSITION.Fade, 46);
		Assert.Equal(new Vector3(0, 2, 0), q.position);
		Assert.Equal(255, q.color.b);
		Assert.InRange(q.color.a, 120, 135);
	}

	[Fact]
	public void ParticlesBounceOffColliderPlanesAndStopAtCollidersInTheMask()
	{
		// A particle falling from (0, y, 0) onto the top of a box at y 0: its lowest point and whether it bounced
		Func<float, bool, int, Tuple<float, bool>> fall = (y, plane, mask) =>
		{
			PlaygroundParticles p = Line(1, 1);
			p.particleSystemTransform.position = Vector3.up * y;
			p.calculateDeltaMovement = false;
			p.gravity = new Vector3(0, -30, 0);
			p.collision = true;
			p.collisionMask = mask;
			GameObject ground = new GameObject("Ground", typeof(BoxCollider));
			ground.layer = 10;
			ground.GetComponent<BoxCollider>().size = new Vector3(10, 1, 10);
			ground.GetComponent<BoxCollider>().center = new Vector3(0, -0.5f, 0);
			if (plane) Playground.AddCollider(p, ground.transform);
			float lowest = 1;
			bool bounced = false;
			for (int i = 0; i < 60; i++)
			{
				Host.Frames(1);
				lowest = Mathf.Min(lowest, Shown(p)[0].position.y);
				bounced |= Shown(p)[0].velocity.y > 0;
			}
			return Tuple.Create(lowest, bounced);
		};
		// A collider plane stops the fall at 0 and bounces the particle.
		Assert.Equal(Tuple.Create(0f, true), fall(1, true, 0));
		// With the box's layer in the mask, the particle stops within 0.011 of its top and
		// bounces; without it, it falls through below -1.
		Tuple<float, bool> masked = fall(1, false, 1 << 10);
		Assert.InRange(masked.Item1, 0, 0.011f);
		Assert.True(masked.Item2);
		Assert.True(fall(1, false, 1 << 3).Item1 < -1);
		// A plane on a box in the mask bounces once per touch, and lifts a particle from under the box
		Assert.Equal(masked, fall(1, true, 1 << 10));
		Assert.InRange(fall(-3, true, 1 << 10).Item1, 0, 0.011f);
	}

	[Fact]
	public void PaintBeyondTheCapDropsTheOldestUnlessExceedingIsAllowed()
	{
		PlaygroundParticles p = Line(1, 1);
		p.source = SOURCE.Paint;
		p.particleCount = 0;
		Playground.reference.paintMaxPositions = 3;
		for (int i = 0; i < 5; i++) Playground.Paint(p, new Vector3(i, 0, 0), Vector3.up, null, Color.green);
		Host.Frames(1);
		// The cap of 3 keeps the newest three points, x 2, 3 and 4; a sixth paint drops the oldest
		// at once.
		Assert.Equal(3, p.particleCount);
		Assert.Equal(new float[] { 2, 3, 4 }, Shown(p).Select(q => q.position.x));
		Playground.Paint(p, new Vector3(5, 0, 0), Vector3.up, null, Color.green);
		Assert.Equal(new float[] { 3, 4, 5 }, Shown(p).Select(q => q.position.x));
		p.paint.exceedMaxStopsPaint = true;
		Playground.Paint(p, new Vector3(5, 0, 0), Vector3.up, null, Color.green);
		Host.Frames(1);
		// With exceedMaxStopsPaint set, another paint goes to 4.
		Assert.Equal(4, Shown(p).Length);
	}

	[Fact]
	public void EmitCalculateSourcePinningAndUpdateRateSwitches()
	{
		PlaygroundParticles p = Line(2, 2);
		p.sorting = SORTING.Linear;
		Playground.SetLifetime(p, 0.5f);
		p.emit = false;
		Host.Frames(10);
		// With emit off, one of the two particles is still shown after 10 frames and none after
		// 40.
		Assert.Single(Shown(p));
		Host.Frames(30);
		Assert.Empty(Shown(p));

		p = Line(2, 2);
		p.gravity = new Vector3(0, -10, 0);
		p.calculate = false;
		Host.Frames(30);
		// With calculate off, gravity moves nothing.
		Assert.All(Shown(p), q => Assert.Equal(0, q.position.y));

		p = Line(2, 2);
		p.gravity = new Vector3(0, -10, 0);
		p.onlySourcePositioning = true;
		Host.Frames(30);
		p.particleSystemTransform.position = new Vector3(0, 5, 0);
		Host.Frames(1);
		// Source positioning pins particles to the source, so they follow it to y 5 one frame
		// after it moves.
		Assert.All(Shown(p), q => Assert.Equal(5, q.position.y));

		p = Line(1, 1);
		p.gravity = new Vector3(0, -6, 0);
		p.updateRate = 3;
		Host.Frames(2);
		Assert.Equal(0, Shown(p)[0].position.y);
		Host.Frames(1);
		// An update every third frame uses three frames' time: velocity 6 × 0.05 = 0.3, position
		// -0.3 × 0.05 = -0.015.
		Assert.Equal(-0.015f, Shown(p)[0].position.y, 4);
	}

	[Fact]
	public void SizeAndColourFollowTheLifetimeCurvesWhereTheSourceHasNoColour()
	{
		PlaygroundParticles p = Line(1, 1);
		GameObject shape = new GameObject("Shape", typeof(MeshFilter), typeof(MeshRenderer));
		shape.GetComponent<MeshFilter>().sharedMesh = Scenes.Field("Shape", 1, 2);
		Playground.WorldObject(p, shape.transform);
		p.source = SOURCE.WorldObject;
		p.sizeMin = p.sizeMax = 2;
		p.lifetime = 1;
		Playground.SetParticleCount(p, 4);
		p.lifetimeSize = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		p.lifetimeColor = new Gradient();
		p.lifetimeColor.SetKeys(new[] { new GradientColorKey(Color.white, 0), new GradientColorKey(Color.black, 1) }, new[] { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) });
		Host.Frames(31);
		// 31 frames is about halfway through the 1 s lifetime: size curve 0.5 × 2 = 1, and colour
		// halfway from white to black.
		Assert.All(Shown(p), q => { Assert.Equal(1, q.size, 3); Assert.InRange(q.color.g, 125, 130); });
		p.source = SOURCE.State;
		Host.Frames(1);
		// The red state has its own colour, which takes the place of the lifetime gradient.
		Assert.All(Shown(p), q => Assert.Equal(new Color32(255, 0, 0, 255).ToString(), q.color.ToString()));
	}
}
