// Stand-in for the Unity engine: rendering, animation, audio and particle holders with the state the
// scripts read. Nothing is drawn; the host's screen listing reads this state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Material(string name) { this.name = name; }
		/// <summary>
		/// The property name is ignored and the single color field is always set, while Unity sets
		/// the named shader property, so every name changes color here.
		/// </summary>
		public void SetColor(string property, Color value) { color = value; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		Color32[] pixels;
		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color32[width * height]; }
		/// <summary>Row by row from the bottom left, as in Unity.</summary>
		public Color32[] GetPixels32() { return (Color32[])pixels.Clone(); }
		public void SetPixels32(Color32[] colors) { pixels = (Color32[])colors.Clone(); }
		Color Pixel(int x, int y) { return pixels[(y % height + height) % height * width + (x % width + width) % width]; }
		/// <summary>Bilinear sample at uv (0..1), repeating at the edges.</summary>
		public Color GetPixelBilinear(float u, float v)
		{
			float x = u * width - 0.5f, y = v * height - 0.5f;
			int x0 = Mathf.FloorToInt(x), y0 = Mathf.FloorToInt(y);
			float fx = x - x0, fy = y - y0;
			Color bottom = Color.Lerp(Pixel(x0, y0), Pixel(x0 + 1, y0), fx), top = Color.Lerp(Pixel(x0, y0 + 1), Pixel(x0 + 1, y0 + 1), fx);
			return Color.Lerp(bottom, top, fy);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		/// <summary>
		/// Unity's material getter gives the renderer its own copy of the shared material on first
		/// use, while this stub returns the shared instance, so a change made through material
		/// reaches every renderer holding it.
		/// </summary>
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }
	public class ParticleSystemRenderer : Renderer { }

	/// <summary>Its arrays are copied in and out, as in Unity.</summary>
	public class Mesh : Object
	{
		Vector3[] vertexArray = new Vector3[0], normalArray = new Vector3[0];
		Vector2[] uvArray = new Vector2[0];
		public Vector3[] vertices { get { return (Vector3[])vertexArray.Clone(); } set { vertexArray = (Vector3[])value.Clone(); } }
		public Vector3[] normals { get { return (Vector3[])normalArray.Clone(); } set { normalArray = (Vector3[])value.Clone(); } }
		public Vector2[] uv { get { return (Vector2[])uvArray.Clone(); } set { uvArray = (Vector2[])value.Clone(); } }
		public int vertexCount { get { return vertexArray.Length; } }
	}
	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		/// <summary>
		/// Unity's mesh getter copies the shared mesh on first access, while this stub returns
		/// sharedMesh itself.
		/// </summary>
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}

	public class Skybox : Behaviour { public Material material; }
	public static class RenderSettings { public static Material skybox; }

	public class Light : Behaviour { }

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		internal override void CloneInto(Component copy) { typeof(Animator).GetField("bools", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(copy, new Dictionary<string, bool>(bools)); }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	/// <summary>Plays its clip for <c>length</c> seconds of game time, or for ever when looping.</summary>
	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		public float length = 1f;
		float startedAt = float.NegativeInfinity;
		public bool Play() { startedAt = Time.time; return true; }
		/// <summary>
		/// The clip name is ignored in this stub, while Unity plays the named clip and returns
		/// false when no clip has that name.
		/// </summary>
		public bool Play(string clip) { return Play(); }
		public void Stop() { startedAt = float.NegativeInfinity; }
		public bool isPlaying
		{
			get { return !float.IsNegativeInfinity(startedAt) && (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || Time.time - startedAt < length); }
		}
	}

	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
		public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
	}

	/// <summary>Hermite curve through its keys by their tangents, held at the end values outside them.</summary>
	public class AnimationCurve
	{
		Keyframe[] keyArray;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		public Keyframe[] keys
		{
			get { return (Keyframe[])keyArray.Clone(); }
			set { keyArray = value.OrderBy(k => k.time).ToArray(); }
		}
		public int length { get { return keyArray.Length; } }
		public float Evaluate(float time)
		{
			if (keyArray.Length == 0) return 0f;
			if (time <= keyArray[0].time) return keyArray[0].value;
			for (int i = 1; i < keyArray.Length; i++)
			{
				Keyframe a = keyArray[i - 1], b = keyArray[i];
				if (time > b.time) continue;
				float span = b.time - a.time, t = span > 0f ? (time - a.time) / span : 1f, t2 = t * t, t3 = t2 * t;
				return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * span * a.outTangent + (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * span * b.inTangent;
			}
			return keyArray[keyArray.Length - 1].value;
		}
	}

	public struct GradientColorKey
	{
		public Color color;
		public float time;
		public GradientColorKey(Color color, float time) { this.color = color; this.time = time; }
	}

	public struct GradientAlphaKey
	{
		public float alpha, time;
		public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
	}

	/// <summary>Colour and alpha keys blended linearly; white until keys are set, as in Unity.</summary>
	public class Gradient
	{
		public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
		public GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };
		public void SetKeys(GradientColorKey[] colors, GradientAlphaKey[] alphas)
		{
			colorKeys = colors.OrderBy(k => k.time).ToArray();
			alphaKeys = alphas.OrderBy(k => k.time).ToArray();
		}
		public Color Evaluate(float time)
		{
			Color c = Blend(colorKeys.Select(k => k.time).ToArray(), i => colorKeys[i].color, time);
			c.a = Blend(alphaKeys.Select(k => k.time).ToArray(), i => new Color(0, 0, 0, alphaKeys[i].alpha), time).a;
			return c;
		}
		static Color Blend(float[] times, Func<int, Color> at, float time)
		{
			if (times.Length == 0) return Color.white;
			if (time <= times[0]) return at(0);
			for (int i = 1; i < times.Length; i++)
				if (time <= times[i]) return Color.Lerp(at(i - 1), at(i), (time - times[i - 1]) / Math.Max(times[i] - times[i - 1], 1e-6f));
			return at(times.Length - 1);
		}
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	/// <summary>Plays for the clip's length of unscaled time, or for ever when looping.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f;
		public bool mute, loop;
		internal AudioClip playing;
		float until = float.NegativeInfinity;
		public void Play() { Start(clip); }
		public void PlayOneShot(AudioClip one) { Start(one); }
		/// <summary>
		/// volumeScale is ignored, since this stub keeps no volume at all.
		/// </summary>
		public void PlayOneShot(AudioClip one, float volumeScale) { Start(one); }
		public void Stop() { until = float.NegativeInfinity; playing = null; }
		void Start(AudioClip c)
		{
			if (c == null) return;
			playing = c;
			until = loop && c == clip ? float.PositiveInfinity : Time.unscaledTime + c.length;
		}
		public bool isPlaying { get { return playing != null && Time.unscaledTime < until; } }
	}

	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Vector3 position, velocity;
			public Color32 color;
			public float size, lifetime, startLifetime, rotation, angularVelocity;
		}

		public bool isPaused { get; private set; }
		public bool isPlaying { get { return !isPaused && !stopped; } }
		bool stopped;
		Particle[] particles = new Particle[0];
		public int particleCount { get { return particles.Length; } }

		public void Pause() { isPaused = true; }
		public void Play() { isPaused = stopped = false; }
		public void Stop() { stopped = true; }
		public void Emit(int count)
		{
			Particle[] more = new Particle[count];
			for (int i = 0; i < count; i++) more[i] = new Particle { position = transform.position, color = Color.white, size = 1f, lifetime = 5f, startLifetime = 5f };
			particles = particles.Concat(more).ToArray();
		}
		public int GetParticles(Particle[] into)
		{
			int n = Math.Min(into.Length, particles.Length);
			Array.Copy(particles, into, n);
			return n;
		}
		public void SetParticles(Particle[] from, int size)
		{
			particles = new Particle[Math.Min(size, from.Length)];
			Array.Copy(from, particles, particles.Length);
		}
		internal override void CloneInto(Component copy) { ((ParticleSystem)copy).particles = (Particle[])particles.Clone(); }

		/// <summary>Count, bounds and the first few positions and colours, for the screen listing.</summary>
		internal string Describe()
		{
			StringBuilder s = new StringBuilder("particles: " + gameObject.name + " count " + particles.Length + (isPaused ? " paused" : ""));
			if (particles.Length == 0) return s.ToString();
			Bounds b = new Bounds(particles[0].position, Vector3.zero);
			foreach (Particle p in particles) b.Encapsulate(p.position);
			s.Append(" bounds ").Append(b.min).Append("-").Append(b.max);
			foreach (Particle p in particles.Take(3)) s.Append(" | ").Append(p.position).Append(" ").Append(p.color);
			return s.ToString();
		}
	}
}
