// Stand-in for the Unity engine: the host that Unity would be. It keeps the scene's objects, runs the
// frame loop (Awake, Start, FixedUpdate and physics, pointer messages, Update, invokes, coroutines,
// OnGUI), loads scenes through builders that the host program registers, and prints what happens.
// Host is the stand-in's own surface, not Unity's: the example and the tests drive the engine with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Host
	{
		public static TextWriter Out = Console.Out;
		/// <summary>Every line printed since the last Reset, and the script errors among them.</summary>
		public static readonly List<string> Lines = new List<string>(), Errors = new List<string>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<string> sceneOrder = new List<string>();
		static readonly List<GameObject> all = new List<GameObject>();
		static readonly List<KeyValuePair<float, Object>> doomed = new List<KeyValuePair<float, Object>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static List<MonoBehaviour> waking;
		static string pendingLoad;
		static GameObject hovered, pressed;
		internal static string scene;
		internal static int sceneIndex = -1;

		public static void Print(string line) { Lines.Add(line); Out.WriteLine(line); }
		internal static void Error(string line) { Errors.Add(line); Print(line); }

		public static void RegisterScene(string name, Action build)
		{
			if (!scenes.ContainsKey(name)) sceneOrder.Add(name);
			scenes[name] = build;
		}

		/// <summary>Keeps an object and its children out of the scene, to be copied by Instantiate.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			foreach (Transform t in Tree(go.transform)) { t.gameObject.prefab = true; all.Remove(t.gameObject); }
			waking?.RemoveAll(m => m.gameObject.prefab);
			return go;
		}

		public static void Reset()
		{
			foreach (GameObject go in all) { go.destroyed = true; go.components.ForEach(c => c.destroyed = true); }
			all.Clear(); doomed.Clear(); scenes.Clear(); sceneOrder.Clear(); Lines.Clear(); Errors.Clear();
			scene = null; sceneIndex = -1; pendingLoad = null; hovered = pressed = null;
			Time.Reset(); Input.Reset(); GUI.Reset(); PlayerPrefs.Reload(); Random.InitState(1);
			Social.Active = null;
			Physics.Reset();
		}

		internal static List<GameObject> Objects() { return all.FindAll(g => !g.destroyed); }
		internal static void Register(GameObject go) { all.Add(go); }

		internal static IEnumerable<Transform> Tree(Transform t)
		{
			yield return t;
			foreach (Transform c in t.children.ToArray()) foreach (Transform d in Tree(c)) yield return d;
		}

		// ---- scripts and messages ----

		internal static void Added(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || c.gameObject.prefab || !c.gameObject.activeInHierarchy) return;
			if (waking != null) waking.Add(mb); else Wake(mb);
		}
		static void Wake(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed || !mb.gameObject.activeInHierarchy) return;
			mb.awoken = true;
			Call(mb, "Awake", null, false);
			if (mb.enabled) Call(mb, "OnEnable", null, false);
		}
		internal static void Awaken(GameObject go)
		{
			if (go.prefab || !go.activeInHierarchy) return;
			foreach (Transform t in Tree(go.transform))
				foreach (MonoBehaviour mb in t.gameObject.GetComponents<MonoBehaviour>())
					if (waking != null) waking.Add(mb); else Wake(mb);
		}
		internal static void Deactivated(GameObject go)
		{
			foreach (Transform t in Tree(go.transform))
				foreach (MonoBehaviour mb in t.gameObject.GetComponents<MonoBehaviour>()) mb.routines.Clear();
		}

		internal static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			return methods[key] = found;
		}

		/// <summary>Calls a script's method by name, as Unity's messages do; an IEnumerator it returns runs as a coroutine.</summary>
		internal static bool Call(MonoBehaviour mb, string name, object arg, bool message)
		{
			MethodInfo m = Find(mb.GetType(), name);
			if (m == null) return false;
			try
			{
				object r = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (r is IEnumerator) Start(mb, (IEnumerator)r, name);
			}
			catch (TargetInvocationException e) { Fault(mb, name, e.InnerException); }
			catch (ArgumentException e) { Fault(mb, name, e); }
			return true;
		}
		static void Fault(MonoBehaviour mb, string method, Exception e)
		{
			string where = (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim();
			Error(e.GetType().Name + ": " + e.Message + " (" + mb.GetType().Name + "." + method + " on " + mb.gameObject.name + ") " + where);
		}

		internal static Coroutine Start(MonoBehaviour mb, IEnumerator routine, string method)
		{
			Coroutine co = new Coroutine { owner = mb, method = method };
			if (!mb.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.gameObject.name + "' is inactive!");
				co.done = true;
				return co;
			}
			co.stack.Push(routine);
			mb.routines.Add(co);
			Advance(co);
			return co;
		}
		static void Advance(Coroutine co)
		{
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Fault(co.owner, co.method ?? "coroutine", e); co.done = true; return; }
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				co.waitFor = y as Coroutine;
				co.wakeAt = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : Time.time;
				co.frame = Time.frameCount;
				return;
			}
		}
		static void StepRoutines(MonoBehaviour mb)
		{
			foreach (Coroutine co in mb.routines.ToArray())
			{
				if (co.done) { mb.routines.Remove(co); continue; }
				if (co.frame == Time.frameCount || co.waitFor != null && !co.waitFor.done || Time.time < co.wakeAt) continue;
				co.waitFor = null;
				Advance(co);
			}
		}

		// ---- objects ----

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				Object copy = original.Copy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>();
			List<MonoBehaviour> outer = waking;
			waking = new List<MonoBehaviour>();
			GameObject root = CloneTree(source, null, map);
			root.name = source.name + "(Clone)";
			if (position.HasValue) root.transform.position = position.Value;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			foreach (object c in map.Values) Remap(c, map);
			List<MonoBehaviour> wake = waking;
			waking = outer;
			foreach (MonoBehaviour mb in wake) if (waking != null) waking.Add(mb); else Wake(mb);
			return (Object)map[original];
		}
		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name, true) { tag = src.tag, layer = src.layer, active = src.active };
			map[src] = go;
			foreach (Component c in src.components)
			{
				Component copy = (Component)c.Copy();
				if (copy is Transform) ((Transform)copy).children = new List<Transform>();
				if (copy is MonoBehaviour)
				{
					MonoBehaviour mb = (MonoBehaviour)copy;
					mb.awoken = mb.started = false;
					mb.routines = new List<Coroutine>();
					mb.invokes = new List<KeyValuePair<float, string>>();
				}
				c.CloneInto(copy);
				go.Attach(copy);
				map[c] = copy;
			}
			go.transform.Reparent(parent);
			all.Add(go);
			foreach (Transform child in src.transform.children) CloneTree(child.gameObject, go.transform, map);
			if (go.activeInHierarchy) Awaken(go);
			return go;
		}
		// Unity points a copy's references into the copied hierarchy at the copies.
		static void Remap(object copy, Dictionary<object, object> map)
		{
			for (Type t = copy.GetType(); t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(copy), mapped;
					if (v is Object && !(v is Transform && f.DeclaringType == typeof(Transform)) && map.TryGetValue(v, out mapped)) f.SetValue(copy, mapped);
					else if (v is Object[] && ((Object[])v).Any(map.ContainsKey))
					{
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++) if (a.GetValue(i) != null && map.ContainsKey(a.GetValue(i))) a.SetValue(map[a.GetValue(i)], i);
						f.SetValue(copy, a);
					}
				}
		}

		internal static void ScheduleDestroy(Object obj, float delay) { doomed.Add(new KeyValuePair<float, Object>(Time.time + delay, obj)); }
		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = obj as Component;
				// Destroying a Transform is silently ignored here, where Unity logs an error; a
				// destroyed script component is dropped without the OnDisable and OnDestroy calls
				// Unity makes on a component that was awake.
				if (c != null && !(c is Transform)) { c.destroyed = true; c.gameObject.components.Remove(c); }
				else if (c == null) obj.destroyed = true;
				return;
			}
			foreach (Transform t in Tree(go.transform).Reverse())
			{
				foreach (MonoBehaviour mb in t.gameObject.GetComponents<MonoBehaviour>())
				{
					// No OnDisable is sent ahead of OnDestroy here, as Unity would send it for an
					// enabled script.
					if (mb.awoken) Call(mb, "OnDestroy", null, false);
					mb.routines.Clear();
				}
				t.gameObject.destroyed = true;
				t.gameObject.components.ForEach(c => c.destroyed = true);
				all.Remove(t.gameObject);
			}
			go.transform.Reparent(null);
		}

		// ---- scenes ----

		internal static void RequestLoad(string name) { pendingLoad = name; }
		public static void Load(string name)
		{
			pendingLoad = null;
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in all.ToArray()) if (go.transform.parent == null && !go.keep) DestroyNow(go);
			scene = name;
			sceneIndex = sceneOrder.IndexOf(name);
			hovered = pressed = null;
			waking = new List<MonoBehaviour>();
			try { build(); }
			finally
			{
				List<MonoBehaviour> wake = waking;
				waking = null;
				wake.ForEach(Wake);
			}
		}
		internal static string SceneName(int index) { return index >= 0 && index < sceneOrder.Count ? sceneOrder[index] : "#" + index; }

		// ---- the frame loop ----

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

		static void Frame()
		{
			Time.Advance();
			Input.BeginFrame();
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in Objects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components) if (c is MonoBehaviour) scripts.Add((MonoBehaviour)c);
			Func<MonoBehaviour, bool> live = mb => !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
			foreach (MonoBehaviour mb in scripts)
				if (live(mb) && mb.awoken && !mb.started) { mb.started = true; Call(mb, "Start", null, false); }
			// FixedUpdate and the physics step run exactly once a frame here whenever time runs,
			// unlike Unity, which runs them at a fixed timestep and so may run them several times
			// or not at all in one frame.
			if (Time.timeScale > 0)
			{
				foreach (MonoBehaviour mb in scripts) if (live(mb) && mb.started) Call(mb, "FixedUpdate", null, false);
				Physics.Step();
			}
			Pointer();
			foreach (MonoBehaviour mb in scripts) if (live(mb) && mb.started) Call(mb, "Update", null, false);
			foreach (MonoBehaviour mb in scripts)
				foreach (KeyValuePair<float, string> inv in mb.invokes.ToArray())
					if (inv.Key <= Time.time && !mb.destroyed) { mb.invokes.Remove(inv); Call(mb, inv.Value, null, false); }
			foreach (MonoBehaviour mb in scripts) if (!mb.destroyed && mb.gameObject.activeInHierarchy) StepRoutines(mb);
			foreach (MonoBehaviour mb in scripts) if (live(mb) && mb.started) Call(mb, "LateUpdate", null, false);
			GUI.BeginFrame();
			foreach (MonoBehaviour mb in scripts) if (live(mb) && mb.started) { GUI.BeginCall(); Call(mb, "OnGUI", null, false); }
			foreach (KeyValuePair<float, Object> d in doomed.ToArray())
				if (d.Key <= Time.time) { doomed.Remove(d); DestroyNow(d.Value); }
			Input.EndFrame();
			if (pendingLoad != null) Load(pendingLoad);
		}

		// OnMouseEnter, OnMouseExit and OnMouseDown go to the object under the pointer.
		static void Pointer()
		{
			// OnMouseOver, OnMouseDrag and OnMouseUpAsButton are not sent by this loop, though
			// Unity sends them; OnMouseUp goes to the object that was pressed wherever the pointer
			// is on release, as in Unity.
			Camera cam = Camera.main;
			RaycastHit hit;
			GameObject over = cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit) ? hit.collider.gameObject : null;
			if (over != hovered)
			{
				if (hovered) Send(hovered, "OnMouseExit");
				if (over) Send(over, "OnMouseEnter");
				hovered = over;
			}
			if (over && Input.GetMouseButtonDown(0)) { pressed = over; Send(over, "OnMouseDown"); }
			if (pressed && Input.GetMouseButtonUp(0)) { Send(pressed, "OnMouseUp"); pressed = null; }
		}
		internal static void Send(GameObject go, string message, object arg = null)
		{
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
				if (mb.isActiveAndEnabled) Call(mb, message, arg, true);
		}

		// ---- commands ----

		/// <summary>Reads commands, one a line, until the input ends.</summary>
		public static void Run(TextReader input)
		{
			string line;
			while ((line = input.ReadLine()) != null) Command(line);
		}

		public static void Command(string line)
		{
			string[] a = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0 || a[0].StartsWith("#")) return;
			Func<int, float> num = i => float.Parse(a[i], CultureInfo.InvariantCulture);
			try
			{
				switch (a[0])
				{
					case "frames": Frames((int)num(1)); break;
					case "mouse": Input.Pointer(num(1), num(2)); break;
					case "press": Input.Button((int)num(1), true); break;
					case "release": Input.Button((int)num(1), false); break;
					case "click":
						Input.Pointer(num(1), num(2));
						Input.Button(0, true); Frame();
						Input.Button(0, false); Frame();
						break;
					case "key": Input.Key((KeyCode)Enum.Parse(typeof(KeyCode), a[1]), true); break;
					case "keyup": Input.Key((KeyCode)Enum.Parse(typeof(KeyCode), a[1]), false); break;
					case "axis": Input.axes[string.Join(" ", a, 1, a.Length - 2)] = num(a.Length - 1); break;
					case "swipe": Input.touchList.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(num(1), num(2)), deltaTime = 1f / 60f, tapCount = 1 }); Frame(); break;
					case "tap": Input.touchList.Add(new Touch { phase = TouchPhase.Began, tapCount = (int)num(1) }); Frame(); break;
					case "gyro": Input.gyro.rotationRateUnbiased = new Vector3(0, 0, num(1)); break;
					case "tilt": Input.acceleration = new Vector3(num(1), 0, 0); break;
					case "load": Load(a[1]); break;
					case "screen": Print(ScreenText()); break;
					default: Print("unknown command: " + line); break;
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Print("bad command: " + line);
			}
		}

		/// <summary>What the screen shows: scene, GUI controls, texts, visible objects, audio, skybox and particles.</summary>
		public static string ScreenText()
		{
			StringBuilder s = new StringBuilder("scene: " + scene + "\n");
			foreach (string c in GUI.drawn) s.Append("gui: ").Append(c).Append('\n');
			List<GameObject> live = Objects().FindAll(g => g.activeInHierarchy);
			foreach (GameObject go in live)
			{
				GUIText text = go.GetComponent<GUIText>();
				if (text != null && text.enabled) s.Append("text: ").Append(go.name).Append(" \"").Append(text.text).Append("\"\n");
			}
			Camera cam = Camera.main;
			if (cam != null)
				foreach (GameObject go in live)
				{
					Renderer r = go.GetComponent<Renderer>();
					if (r == null || !r.enabled) continue;
					Vector3 p = cam.WorldToScreenPoint(go.transform.position);
					if (p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height)
						s.AppendFormat(CultureInfo.InvariantCulture, "object: {0} at ({1:0}, {2:0})\n", go.name, p.x, Screen.height - p.y);
				}
			foreach (GameObject go in live)
				foreach (AudioSource a in go.GetComponents<AudioSource>())
					if (a.isPlaying) s.AppendFormat(CultureInfo.InvariantCulture, "audio: {0} plays {1} pitch {2:0.##}{3}\n", go.name, a.playing.name, a.pitch, a.mute ? " muted" : "");
			if (RenderSettings.skybox != null) s.Append("skybox: ").Append(RenderSettings.skybox.name).Append('\n');
			foreach (GameObject go in live)
				foreach (ParticleSystem ps in go.GetComponents<ParticleSystem>()) s.Append(ps.Describe()).Append('\n');
			return s.ToString().TrimEnd('\n');
		}
	}
}
