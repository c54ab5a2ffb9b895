// The game's scenes after the title: the control-scheme screen and the course, main1. The course is
// a tube flown along the camera paths: the player's ship sits 6 units below the flight line and the
// swipe or sensor turns it round the line; stars, walls and traps lie on rings of that radius round
// the line, so a ship meets those at its own angle, and passing points span the whole tube.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static partial class Scenes
{
	const float Ring = 6f;

	static Texture2D Tex(string name) { return new Texture2D(2, 2) { name = name }; }
	static AudioClip Clip(string name, float length = 1f) { return new AudioClip { name = name, length = length }; }
	static GUISkin Skin(string name) { return new GUISkin { name = name }; }
	static void Set(object target, string field, object value) { target.GetType().GetField(field).SetValue(target, value); }
	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	static string Cap(string key) { return char.ToUpper(key[0]) + key.Substring(1); }

	/// <summary>An object with a placeholder mesh at a local position.</summary>
	static GameObject Shape(string name, Transform parent, Vector3 at, params Type[] components)
	{
		GameObject go = Make(name, parent, components);
		go.transform.localPosition = at;
		go.AddComponent<MeshRenderer>().sharedMaterial = new Material(name);
		return go;
	}

	/// <summary>Adds a tagged trigger box (local centre and size).</summary>
	static GameObject Box(GameObject go, string tag, Vector3 center, Vector3 size)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center; box.size = size; box.isTrigger = true;
		go.tag = tag;
		return go;
	}

	/// <summary>A trigger across the whole tube; passing points are kept out of raycasts (layer 2).</summary>
	static GameObject Gate(string name, string tag, Transform parent, Vector3 at)
	{
		GameObject go = Box(Make(name, parent), tag, Vector3.zero, new Vector3(40, 40, 4));
		go.transform.localPosition = at;
		if (tag == "Add_Point") go.layer = 2;
		return go;
	}

	/// <summary>A trap block: an undrawn object at a local position, its trigger box at an offset, and its visible part there too.</summary>
	static GameObject Block(string name, Transform parent, Vector3 at, Vector3 reach, string shown)
	{
		GameObject block = Box(Make(name, parent), "Finish", reach, new Vector3(6, 6, 6));
		block.transform.localPosition = at;
		Shape(shown, block.transform, reach);
		return block;
	}

	static void ControllerType()
	{
		MainCamera(new Vector3(0, 0, -10));
		Controller_Type type = Make("Controller_Type", null, typeof(Controller_Type)).GetComponent<Controller_Type>();
		type.swipe_skin = Skin("swipe_skin");
		type.sensor_skin = Skin("sensor_skin");
		foreach (string t in new[] { "tips_star", "tips_red", "defaultBG", "loadBG" }) Set(type, t, Tex(t));
		Make("Selected_Type", null, typeof(Selected_Type));
	}

	// The paths: name, the offset their st_make_from_path_* handler moves GameController by (where
	// they end), and the trap messages sent on the way, as "z:message".
	static readonly Dictionary<string, Vector3> pathEnds = new Dictionary<string, Vector3> {
		{ "Default", new Vector3(0, 0, 300) }, { "Bonus", new Vector3(0, 0, 3000) },
		{ "Center1", new Vector3(0, 0, 600) }, { "Center3", new Vector3(0, 0, 600) }, { "Center4", new Vector3(0, 0, 600) },
		{ "Center5", new Vector3(0, 0, 600) }, { "Center7", new Vector3(0, 0, 600) },
		{ "Left1", new Vector3(-300, 0, 300) }, { "Left2", new Vector3(-300, 0, 500) },
		{ "Right1", new Vector3(300, 0, 300) }, { "Right2", new Vector3(300, 0, 500) },
		{ "Under1", new Vector3(0, -300, 450) }, { "Under2", new Vector3(-300, -250, 700) },
		{ "Up1", new Vector3(0, 300, 400) }, { "Up2", new Vector3(0, 100, 500) },
	};
	static readonly Dictionary<string, string> pathTraps = new Dictionary<string, string> {
		{ "Center1", "260:trap_trigger_center1_2" },
		{ "Center3", "40:center3_trap1_on 360:center3_trap2_on" },
		{ "Center4", "60:center4_trap1_on 260:center4_trap2_on 460:center4_trap3_on" },
		{ "Center5", "160:center5_trap1_on 410:center5_trap2_on" },
		{ "Center7", "100:center7_trap_on" },
	};

	/// <summary>Straight paths run along z; the others run a third straight, a third across, a third straight.</summary>
	static Vector3[] Points(Vector3 end)
	{
		if (end.x == 0 && end.y == 0) return new[] { Vector3.zero, end };
		return new[] { Vector3.zero, new Vector3(0, 0, end.z / 3), new Vector3(end.x, end.y, end.z * 2 / 3), end };
	}

	/// <summary>The point of a path at a fraction of its z run.</summary>
	static Vector3 At(string path, float fraction)
	{
		Vector3[] p = Points(pathEnds[path]);
		float z = fraction * p[p.Length - 1].z;
		for (int i = 1; i < p.Length; i++)
			if (z <= p[i].z) return Vector3.Lerp(p[i - 1], p[i], (z - p[i - 1].z) / (p[i].z - p[i - 1].z));
		return p[p.Length - 1];
	}

	/// <summary>The turn of a path's rider at a fraction of its z run, so that what is laid there stands across the path.</summary>
	static Quaternion Along(string path, float fraction) { return Quaternion.LookRotation(At(path, fraction + 0.001f) - At(path, fraction)); }

	// The pieces: the key of their GameController field and Make_Wall/Make_Star anchors, the path
	// flown through them, and their traps: F St_Make_Trap (walls P1 to P3), S St_Make_Trap_Short
	// (wall P2), a digit for the centre piece's own, - or B for none.
	static readonly string[][] pieces = {
		new[] { "default1", "Default", "-" }, new[] { "default2", "Default", "-" },
		new[] { "center1", "Center1", "F" }, new[] { "center2", "Center1", "F" }, new[] { "center3", "Center3", "3" },
		new[] { "center4", "Center4", "4" }, new[] { "center5", "Center5", "5" }, new[] { "center6", "Center1", "6" },
		new[] { "center7", "Center7", "7" },
		new[] { "left1", "Left1", "S" }, new[] { "left2", "Left1", "S" }, new[] { "left3", "Left2", "F" },
		new[] { "right1", "Right1", "S" }, new[] { "right2", "Right1", "S" }, new[] { "right3", "Right2", "F" },
		new[] { "under1", "Under1", "F" }, new[] { "under2", "Under1", "F" }, new[] { "under3", "Under2", "F" },
		new[] { "up1", "Up1", "S" }, new[] { "up2", "Up1", "S" }, new[] { "up3", "Up2", "S" },
		new[] { "bonus", "Bonus", "B" },
	};
	static readonly Dictionary<string, int> starCounts = new Dictionary<string, int> {
		{ "F", 3 }, { "S", 1 }, { "default1", 5 }, { "center3", 2 }, { "center4", 3 }, { "center5", 2 }, { "center6", 2 }, { "center7", 2 },
	};
	static readonly Dictionary<string, float[]> lightZ = new Dictionary<string, float[]> {
		{ "center3", new[] { 250f, 550f } }, { "center5", new[] { 100f, 350f } }, { "center7", new[] { 100f, 300f, 500f } }, { "under3", new[] { 350f } },
	};

	static void Main1()
	{
		RenderSettings.skybox = new Material("sky_1");
		// Kept from the earlier scenes; made here when main1 is started on its own.
		if (!GameObject.Find("Selected_Type")) Make("Selected_Type", null, typeof(Selected_Type)).GetComponent<Selected_Type>().controller_type = 1;
		if (!GameObject.Find("GooglePlay_On")) Make("GooglePlay_On", null, typeof(GooglePlay_On));
		Make("NendAdIcon1", null, typeof(NendAdIcon));
		Make("NendAdIconEnd1", null, typeof(NendAdIcon));

		// Target flies the paths; the player, the camera and a passenger with an animator ride on it.
		GameObject target = Make("Target", null, typeof(AudioSource), typeof(Audio_SE));
		for (int i = 1; i <= 4; i++) Set(target.GetComponent<Audio_SE>(), "se_" + i, Clip("se_" + i));
		Camera cam = MainCamera(Vector3.zero);
		cam.transform.SetParent(target.transform, false);
		cam.transform.localPosition = new Vector3(0, 0, -16);
		cam.gameObject.AddComponent<AudioSource>().clip = Clip("jet_loop");
		cam.GetComponent<AudioSource>().loop = true;
		cam.gameObject.AddComponent<Skybox>();
		SkyBox_Change sky = cam.gameObject.AddComponent<SkyBox_Change>();
		sky.sky_2 = new Material("sky_2");
		sky.sky_3 = new Material("sky_3");
		Camera sub = Make("Sub Camera", cam.transform, typeof(Camera)).GetComponent<Camera>();
		Camera starCam = Make("Star Camera", null, typeof(Camera)).GetComponent<Camera>();
		GameObject pilot = Box(Make("Pilot", target.transform, typeof(Animator), typeof(Rigidbody), typeof(AnimTriggers)), "Untagged", Vector3.zero, Vector3.one);
		pilot.GetComponent<Rigidbody>().isKinematic = true;

		GameObject playerGo = Make("Player", target.transform, typeof(Rigidbody), typeof(AudioSource), typeof(PlayerMove));
		playerGo.GetComponent<Rigidbody>().isKinematic = true;
		playerGo.GetComponent<AudioSource>().clip = Clip("swing");
		PlayerMove player = playerGo.GetComponent<PlayerMove>();
		player.accelerate_on = true;
		Vector3 ship = new Vector3(0, -Ring, 0);
		Shape("Plane4", playerGo.transform, ship);
		player.player_collider = Box(Shape("Player_Collider", playerGo.transform, ship, typeof(AudioSource), typeof(rolling_SE)), "Player", Vector3.zero, new Vector3(2, 2, 2));
		player.player_collider.GetComponent<rolling_SE>().rolling_se = Clip("rolling_se");
		player.st_prefab_fire = Shape("Spin_Fire", playerGo.transform, ship);
		foreach (string side in new[] { "L", "R" })
		{
			Shape("Fire_" + side, playerGo.transform, ship + new Vector3(side == "L" ? -1 : 1, 0, -1));
			Make("Jet_Eff_" + side, playerGo.transform, typeof(ParticleSystem)).transform.localPosition = ship + new Vector3(side == "L" ? -1 : 1, 0, -1);
		}
		player.star_camera = starCam;
		player.explosion_prefab = Host.MakePrefab(Shape("Explosion", null, Vector3.zero));
		player.damage_prefab = Host.MakePrefab(Shape("Damage", null, Vector3.zero));
		player.star_eff = Host.MakePrefab(Shape("Star_Shine", null, Vector3.zero));
		player.result = Host.MakePrefab(ResultScreen());

		GameObject gcGo = Make("GameController", null, typeof(AudioSource), typeof(GameController));
		GameController gc = gcGo.GetComponent<GameController>();
		gcGo.GetComponent<AudioSource>().loop = true;
		for (int i = 1; i <= 4; i++) Set(gc, "main_bgm" + i, Clip("main_bgm" + i, 90f));

		Dictionary<string, GameObject> trapHolders = Course(gc);
		foreach (KeyValuePair<string, Vector3> path in pathEnds)
			Set(player, "path_" + path.Key.ToLower(), Path(path.Key, path.Value, target.transform, gcGo, trapHolders));
		Saucers(cam.transform, sub);
		Hud();

		PauseButton pause = Make("PauseButton", null, typeof(PauseButton)).GetComponent<PauseButton>();
		pause.pauseBG = Tex("pauseBG");
		pause.pause_skin = Skin("pause_skin");
		pause.pause_menu_skin = Skin("pause_menu_skin");
		Make("Big_Star_SE", null, typeof(AudioSource)).GetComponent<AudioSource>().clip = Clip("big_star_se");

		GameObject broken = Make("Broken_Stones", null);
		broken.transform.position = new Vector3(0, -1000, 0);
		GameObject cube = Shape("Break_Cube", broken.transform, Vector3.zero, typeof(Rigidbody), typeof(Break_Stones));
		for (int i = 1; i <= 8; i++)
		{
			GameObject part = Shape("Broken_Parts" + i, cube.transform, Vector3.zero, typeof(Rigidbody));
			part.GetComponent<Rigidbody>().useGravity = true;
			Set(cube.GetComponent<Break_Stones>(), "Broken_Parts" + i, part);
		}
	}

	/// <summary>A camera path that moves Target, with its trap messages, the half-way roll and the end message.</summary>
	static GameObject Path(string name, Vector3 end, Transform target, GameObject gc, Dictionary<string, GameObject> holders)
	{
		GameObject go = Make("Path_" + name, null, typeof(CameraPathAnimator));
		CameraPathAnimator path = go.GetComponent<CameraPathAnimator>();
		path.animationObject = target;
		path.pathSpeed = 50;
		path.playOnStart = name == "Default";
		path.points.AddRange(Points(end));
		string traps;
		if (pathTraps.TryGetValue(name, out traps))
			foreach (string trap in traps.Split(' '))
			{
				string[] t = trap.Split(':');
				GameObject holder = t[1].StartsWith("center") ? holders["Center" + t[1][6] + "_Trap_On"] : gc;
				path.events.Add(new CameraPathAnimator.PathEvent { percent = Num(t[0]) / end.z, message = t[1], target = holder });
			}
		path.events.Add(new CameraPathAnimator.PathEvent { percent = 0.5f, target = gc, message = "st_make_from_path_" + name.ToLower() });
		path.events.Add(new CameraPathAnimator.PathEvent { percent = 1f, target = gc, message = "Dell_Path_" + name });
		return go;
	}
}

public static partial class Scenes
{
	static GameObject ResultScreen()
	{
		Result result = Make("Result", null, typeof(Result)).GetComponent<Result>();
		result.style = new GUIStyle();
		result.style2 = new GUIStyle();
		result.result_skin = Skin("result_skin");
		result.result_new_skin = Skin("result_new_skin");
		foreach (string t in new[] { "resultBG", "ufo_shadow", "new_ufo_shadow" }) Set(result, t, Tex(t));
		for (int i = 1; i <= 10; i++) Set(result, "ufo_" + i.ToString("00"), Tex("ufo_" + i.ToString("00")));
		return result.gameObject;
	}

	/// <summary>The ten saucers and their marker, 10 units in front of the camera, and the hit effect.</summary>
	static void Saucers(Transform cam, Camera sub)
	{
		GameObject control = Make("UFO_Controll", cam, typeof(UFO_Move), typeof(Touch_Ray));
		UFO_Move move = control.GetComponent<UFO_Move>();
		move.sub_cam = sub;
		for (int i = 1; i <= 10; i++)
		{
			string n = i.ToString("00");
			GameObject ufo = Box(Shape("UFO_" + n, control.transform, new Vector3(10, 0, 10)), "UFO_" + n, Vector3.zero, new Vector3(1.5f, 1f, 1.5f));
			ufo.SetActive(false);
			Set(move, "ufo_" + n, ufo);
		}
		move.ufo_pop = Shape("UFO_Pop", control.transform, Vector3.zero);
		move.ufo_pop.SetActive(false);
		Hit_Eff hit = Make("Hit_Eff", null, typeof(AudioSource), typeof(Hit_Eff)).GetComponent<Hit_Eff>();
		hit.GetComponent<AudioSource>().clip = Clip("ufo_hit");
		hit.sub_camera = sub;
		hit.ufo_hit_eff = Host.MakePrefab(Shape("UFO_Hit_Eff", null, Vector3.zero));
		hit.text_ufo_score = Host.MakePrefab(Make("Text_UFO_Score", null, typeof(GUIText)));
	}

	/// <summary>The HUD texts (name, script, viewport x and y), each with an animation and a sound.</summary>
	static void Hud()
	{
		string[] texts = {
			"Text_ScorePoint Text_Score 0.05 0.95", "Text_CoinPoint Text_Coin 0.85 0.95", "Text_Combo1 Text_Combo 0.5 0.7",
			"Text_Combo2 Text_Combo2 0.5 0.65", "Text_Score_Pop Text_Score_Pop 0.5 0.6", "Text_NoStar1 Text_NoStar 0.5 0.8",
			"Text_NoStar2 Text_NoStar2 0.5 0.75", "Text_Star_Plus Text_Star_Plus 0.85 0.9", "Text_Star_Minus Text_Star_Minus 0.85 0.85",
		};
		foreach (string line in texts)
		{
			string[] f = line.Split(' ');
			GameObject go = Make(f[0], null, typeof(GUIText), typeof(Animation), typeof(AudioSource));
			go.AddComponent(typeof(Text_Score).Assembly.GetType(f[1]));
			go.transform.position = new Vector3(Num(f[2]), Num(f[3]), 0);
			go.GetComponent<AudioSource>().clip = Clip(f[0] + "_se");
			if (f[1] == "Text_Combo")
			{
				go.GetComponent<Text_Combo>().score_se = Clip("score_se");
				go.GetComponent<Text_Combo>().combo_se = Clip("combo_se");
			}
		}
	}

	/// <summary>A wall prefab: a block on the ring (stone ones break), with a passing point just behind it.</summary>
	static GameObject Wall(string name, string tag)
	{
		GameObject wall = Box(Make(name, null), tag, new Vector3(Ring, 0, 0), new Vector3(8, 8, 4));
		if (tag == "Respawn") Shape("Wall_Stone_Parts", wall.transform, new Vector3(Ring, 0, 0), typeof(Explosion_Stone));
		else Shape("Wall_Gold_Parts", wall.transform, new Vector3(Ring, 0, 0));
		Gate("Pass_Point", "Add_Point", wall.transform, new Vector3(0, 0, 6));
		return wall;
	}

	static Transform Anchor(string name, Transform parent, Vector3 at, object script, string field, params Type[] components)
	{
		Transform a = Make(name, parent, components).transform;
		a.localPosition = at;
		if (script != null) Set(script, field, a.GetType() == script.GetType().GetField(field).FieldType ? (object)a : a.gameObject);
		return a;
	}

	/// <summary>The 22 pieces with their anchors for walls, stars and lights, their traps and their passing points.</summary>
	static Dictionary<string, GameObject> Course(GameController gc)
	{
		GameObject course = Make("Course", null, typeof(Make_Wall), typeof(Make_Star), typeof(Make_Light_Loop));
		Make_Wall walls = course.GetComponent<Make_Wall>();
		Make_Star stars = course.GetComponent<Make_Star>();
		Make_Light_Loop lights = course.GetComponent<Make_Light_Loop>();
		walls.stone = Host.MakePrefab(Wall("Wall_Stone", "Respawn"));
		for (int g = 1; g <= 4; g++) Set(walls, "gold" + g, Host.MakePrefab(Wall("Wall_Gold" + g, "Finish")));
		stars.basic_star = Host.MakePrefab(Box(Shape("Star", null, Vector3.zero, typeof(Star_Around)), "Star", Vector3.zero, new Vector3(4, 4, 4)));
		lights.basic_light_loop = Host.MakePrefab(Shape("Light_Loop", null, Vector3.zero, typeof(Light), typeof(Light_Around)));
		Dictionary<string, GameObject> holders = new Dictionary<string, GameObject>();

		foreach (string[] p in pieces)
		{
			string key = p[0], path = p[1], trap = p[2];
			float length = pathEnds[path].z;
			GameObject piece = Make("Stage_" + Cap(key), null);
			Transform t = piece.transform;
			Set(gc, "st_prefab_" + key, piece);
			if (trap == "F") piece.AddComponent<St_Make_Trap>();
			if (trap == "S") piece.AddComponent<St_Make_Trap_Short>();
			for (int w = trap == "F" ? 1 : 2; (trap == "F" || trap == "S") && w <= (trap == "F" ? 3 : 2); w++)
			{
				// center1 and center2 raise their P2 wall from y -10 to 10 (St_Make_Trap resets it there).
				float f = 0.2f + (w - 1) * 0.325f;
				Vector3 at = (key == "center1" || key == "center2") && w == 2 ? new Vector3(0, -10, 350) : At(path, f);
				Anchor("Wall_Gold_P" + w, t, at, walls, key + "_gold_p" + w).localRotation = Along(path, f);
				Anchor("Wall_Stone_P" + w, t, at, walls, key + "_stone_p" + w).localRotation = Along(path, f);
			}
			int count;
			if (starCounts.TryGetValue(key, out count) || starCounts.TryGetValue(trap, out count))
				for (int i = 0; i < count; i++)
				{
					string name = "Star_P" + (i + 1) + "_" + (trap == "F" || trap == "S" ? "Center" : Cap(key));
					float f = (i + 0.3f) / count * 0.9f;
					Anchor(name, t, At(path, f), stars, key + "_p" + (i + 1), typeof(Star_Center)).localRotation = Along(path, f) * Quaternion.Euler(0, 0, -90);
				}
			float[] lz;
			if (lightZ.TryGetValue(key, out lz))
				for (int i = 0; i < lz.Length; i++) Anchor("Light_P" + (i + 1), t, At(path, lz[i] / length), lights, key + "_light_p" + (i + 1)).localRotation = Along(path, lz[i] / length);
			if (key.StartsWith("default")) Gate("JumpTrigger", "Untagged", t, At(path, 0.85f));
			if (key == "default2") Anchor("Wall_Stone_P1", t, At(path, 0.5f), walls, "default2_stone_p1");
			if (trap == "3" || trap == "4" || trap == "5" || trap == "7")
				holders["Center" + trap + "_Trap_On"] = Make("Center" + trap + "_Trap_On", t, typeof(Center3_Trap_On).Assembly.GetType("Center" + trap + "_Trap_On"));
			if (trap == "3")
				foreach (string side in new[] { "trap1_center 0 -140 130", "trap1_left -33 -150 177", "trap1_right 33 -150 177", "trap2_center 0 -150 453", "trap2_left -33 -130 500", "trap2_right 33 -140 500" })
				{
					// Each rises (center to y -93, the sides to -55) until its block covers one side of the tube.
					string[] f = side.Split(' ');
					Vector3 reach = f[0].EndsWith("center") ? new Vector3(0, 90, 0) : new Vector3(f[0].EndsWith("left") ? 27 : -27, 55, 0);
					GameObject block = Block("Center3_" + Cap(f[0]), t, new Vector3(Num(f[1]), Num(f[2]), Num(f[3])), reach, "Center3_Block");
					Set(holders["Center3_Trap_On"].GetComponent<Center3_Trap_On>(), "center3_" + f[0], block);
				}
			for (int i = 1; trap == "4" && i <= 3; i++)
			{
				// Each trap turns a gold wall round a point 11 above the line.
				Transform turn = Anchor("Center4_Trap" + i, t, new Vector3(0, 11, 150 + 200 * (i - 1)), holders["Center4_Trap_On"].GetComponent<Center4_Trap_On>(), "center4_trap" + i);
				Anchor("Center4_Gold_P" + i, turn, new Vector3(0, -11, 0), walls, "center4_gold_p" + i);
			}
			for (int i = 1; trap == "5" && i <= 2; i++)
			{
				// The block sits on the ship's line until the trap slides it away (or elsewhere).
				GameObject block = Block("Center5_Trap" + i, t, new Vector3(-10.5f, -2, 250 * i), new Vector3(10.5f, -4, 0), "Center5_Block");
				Set(holders["Center5_Trap_On"].GetComponent<Center5_Trap_On>(), "center5_trap" + i, block);
			}
			for (int i = 1; trap == "6" && i <= 6; i++) Anchor("Center6_Gold_P" + i, t, At(path, 0.12f + 0.15f * (i - 1)), walls, "center6_gold_p" + i, typeof(Stage_Center6_Trap));
			if (trap == "7")
			{
				Center7_Trap_On meteors = holders["Center7_Trap_On"].GetComponent<Center7_Trap_On>();
				GameObject rock = Shape("Meteorite", null, Vector3.zero, typeof(SphereCollider), typeof(Meteorite_Move));
				rock.GetComponent<SphereCollider>().radius = 18;
				rock.GetComponent<SphereCollider>().isTrigger = true;
				rock.tag = "Finish";
				meteors.meteorite = Host.MakePrefab(rock);
				Anchor("Point1", t, new Vector3(0, 10, 500), meteors, "point1");
				Anchor("Point2", t, new Vector3(0, 10, 900), meteors, "point2");
			}
			if (trap == "3" || trap == "5" || trap == "7")
				foreach (float z in new[] { 262f, 512f }) Gate("Pass_Point", "Add_Point", t, new Vector3(0, 0, z));
			if (trap == "B")
			{
				GameObject big = Box(Shape("Big_Star", t, new Vector3(0, 0, 150), typeof(AudioSource), typeof(Stage_Bonus_On)), "Untagged", Vector3.zero, new Vector3(16, 16, 4));
				big.GetComponent<AudioSource>().clip = Clip("big_star_bgm", 30f);
				Stage_Bonus_On bonus = big.GetComponent<Stage_Bonus_On>();
				bonus.big_star_eff = Shape("Big_Star_Eff", big.transform, Vector3.zero);
				bonus.rainbow_road = Shape("Rainbow_Road", t, new Vector3(0, -5, 400));
			}
			for (int i = 1; trap == "B" && i <= 3; i++)
			{
				// Stone walls on the ship's ring in the stretch the big star carries it through: they break.
				Transform a = Anchor("Wall_Stone_P" + i, t, new Vector3(0, 0, 300 + 300 * i), null, null);
				a.localEulerAngles = new Vector3(0, 0, -90);
				Wall("Wall_Stone", "Respawn").transform.SetParent(a, false);
			}
			if (key != "default1") piece.SetActive(false);
		}
		return holders;
	}
}
