using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ToolkitTests
{
	static PlaygroundParticles First { get { return Playground.GetParticles(0); } }

	static ParticleSystem.Particle[] Shown(PlaygroundParticles p)
	{
		ParticleSystem.Particle[] a = new ParticleSystem.Particle[p.shurikenParticleSystem.particleCount];
		p.shurikenParticleSystem.GetParticles(a);
		return a;
	}

	/// <summary>Sends a pointer command at the screen point of a world position.</summary>
	static void At(string command, Vector3 world)
	{
		Vector3 s = Camera.main.WorldToScreenPoint(world);
		Host.Command(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", command, s.x, Screen.height - s.y));
	}

	static void Drag(Vector3 world, float dy)
	{
		At("mouse", world);
		Scene.Run("press 0", "frames 2");
		Vector3 s = Camera.main.WorldToScreenPoint(world);
		Host.Command(string.Format(CultureInfo.InvariantCulture, "mouse {0} {1}", s.x, Screen.height - s.y - dy));
		Scene.Run("frames 1", "release 0", "frames 1");
	}

	/// <summary>Within the clamp rect (x and z by its x range, y by its y range), give or take one step.</summary>
	static void InRect(Rigidbody rb, Rect r)
	{
		float step = rb.velocity.magnitude / 60 + 0.01f;
		Assert.InRange(rb.position.x, r.xMin - step, r.xMax + step);
		Assert.InRange(rb.position.z, r.xMin - step, r.xMax + step);
		Assert.InRange(rb.position.y, r.yMin - step, r.yMax + step);
	}

	/// <summary>A reset world with one system of `count` particles on a state of `points` red points along x, lifetime 100.</summary>
	static PlaygroundParticles Line(int points, int count)
	{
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
		Assert.True(p.states[2].GetPosition(5).z < p.states[0].GetPosition(5).z);
		Assert.Single(p.colliders);
		Assert.False(Playground.GetManipulator(0).enabled);
		Assert.Equal("Additive", p.GetComponent<Renderer>().sharedMaterial.name);
		Assert.Contains("count 1000", Host.ScreenText());
		Vector3 centre = p.worldObject.transform.position;
		Assert.All(Shown(p), q => Assert.InRange(Vector3.Distance(q.position, centre), 0.5f, 1.5f));
		Scene.NoErrors();
	}

	[Fact]
	public void FeaturesGuiControlsChangeTheSystem()
	{
		Scene.Load("features");
		PlaygroundExampleFeatures f = Scene.Find<PlaygroundExampleFeatures>("Features");
		Scene.Run("frames 2", "click 150 110", "click 50 130");
		PlaygroundParticles p = First;
		Assert.Equal("Torus", p.worldObject.gameObject.name);
		Assert.False(p.worldObject.renderer.enabled);
		Assert.False(GameObject.Find("Sphere"));
		Scene.Run("click 170 150");
		Assert.Equal(169, p.particleCount);
		Scene.Run("click 1 210", "click 139 250");
		Assert.Equal(500, p.particleCount);
		Assert.InRange(p.overflowOffset.x, 9.5f, 10);
		Scene.Run("click 50 1430", "click 250 1390", "click 150 1330", "click 150 1290", "click 50 1220", "click 40 1130", "click 150 600", "frames 30");
		Assert.Same(f.lifetimeSizes[1].animationCurve, p.lifetimeSize);
		Assert.Equal(-20, p.gravity.y);
		Assert.True(p.collision);
		Assert.Same(f.lifetimeColors[1].gradient, p.lifetimeColor);
		Assert.Equal("Multiply", p.GetComponent<Renderer>().sharedMaterial.name);
		Assert.Equal(SORTING.Linear, p.sorting);
		Assert.Equal(5, p.updateRate);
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
		Assert.Equal(25, rig.eulerAngles.x, 1);
		Assert.Equal(310, rig.eulerAngles.y, 1);
		Assert.Equal(80, Camera.main.fieldOfView);
		Scene.Run("keyup Q", "key E", "frames 60", "keyup E");
		Assert.Equal(26, Camera.main.fieldOfView);

		PlaygroundExampleFeatures f = Scene.Find<PlaygroundExampleFeatures>("Features");
		Rigidbody sphere = Scene.Find<Rigidbody>("Sphere");
		At("mouse", sphere.position);
		Scene.Run("press 0", "frames 2");
		Assert.True(GameObject.Find("Fixed Joint"));
		At("mouse", sphere.position + Vector3.up);
		Scene.Run("frames 1", "release 0", "frames 1");
		Assert.False(GameObject.Find("Fixed Joint"));
		Assert.True(sphere.velocity.magnitude > 10);
		for (int i = 0; i < 120; i++) { Scene.Run("frames 1"); InRect(sphere, f.clampRect); }

		Scene.Run("click 150 90", "frames 30");
		Animator robot = Scene.Find<Animator>("Robot");
		At("mouse", robot.transform.position);
		Scene.Run("press 0", "frames 1");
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
		At("click", GameObject.Find("Blue").transform.position);
		Scene.Run("frames 40");
		Vector3 spot = new Vector3(0, 0, -2);
		At("mouse", spot);
		Scene.Run("press 0", "frames 3");
		At("mouse", spot + Vector3.right);
		Scene.Run("frames 3", "release 0", "frames 1");
		PlaygroundParticles p = First;
		Assert.Equal(6, p.paint.positionLength);
		Assert.Equal(6, Shown(p).Length);
		Assert.All(Shown(p), q => { Assert.Equal(new Color32(0, 0, 255, 255).ToString(), q.color.ToString()); Assert.Equal(0, q.position.y, 2); });
		At("mouse", spot);
		Scene.Run("press 1", "frames 1", "release 1", "frames 1");
		Assert.Equal(0, p.paint.positionLength);
		Assert.Empty(Shown(p));

		PlaygroundExamplePaint script = Scene.Find<PlaygroundExamplePaint>("Paint");
		Rigidbody ball = Scene.Find<Rigidbody>("Ball");
		Drag(ball.position, 200);
		Assert.Same(ball.transform, p.paint.paintPositions[0].parent);
		Scene.Run("frames 1");
		Assert.Equal(10, Playground.GetManipulator(1).strength);
		for (int i = 0; i < 120; i++) { Scene.Run("frames 1"); InRect(ball, script.clampRect); }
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
		Assert.Equal(Color.black, red.color);
		Scene.Run("frames 10");
		Assert.InRange(red.color.r, 0.1f, 0.99f);
		Scene.Run("mouse 540 1900", "frames 1");
		Assert.Equal(Color.red, red.color);
		At("click", GameObject.Find("Red").transform.position);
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
		int dark = 0;
		var places = new System.Collections.Generic.HashSet<Vector3>();
		for (int i = 0; i < 300; i++)
		{
			Scene.Run("frames 1");
			Assert.Equal(thunder.enabled, light.enabled);
			if (!thunder.enabled) { dark++; continue; }
			Vector3 at = thunder.transform.position;
			Assert.True(Mathf.Abs(at.x) <= 12 && Mathf.Abs(at.y) <= 5 && Mathf.Abs(at.z) <= 10);
			places.Add(at);
		}
		Assert.InRange(dark, 1, 299);
		Assert.True(places.Count > 10);
		Assert.True(Shown(First).Max(q => q.position.y) > 1);

		Vector3 spot = new Vector3(2, 0, 1);
		At("mouse", spot);
		Scene.Run("frames 1");
		Assert.InRange(Vector3.Distance(spot, GameObject.Find("Scenery Light").transform.position), 0, 0.01f);
		Assert.False(scenery.enabled);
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
		Assert.Equal(169, p.particleCount);
		Assert.Equal(new[] { 169, 121, 169, 49 }, p.states.Select(s => s.positionLength));
		Assert.Equal("Plane", p.states[2].stateName);
		Assert.Equal(new Color32(0, 0, 0, 0).ToString(), p.states[2].GetColor(0).ToString());
		Assert.All(Shown(p), q => { Assert.Equal(255, q.color.r); Assert.Equal(1.5f, q.position.magnitude, 1); });
		Scene.Run("frames 120");
		Assert.True(Shown(p).Max(q => q.position.magnitude) > 2);
		Scene.Run("click 50 20");
		Assert.NotSame(p, First);
		Assert.All(Shown(First), q => Assert.Equal(1.5f, q.position.magnitude, 1));
		Scene.NoErrors();
	}
}
