// Stand-in for the Unity engine: rendering, animation, audio and particle holders with the state the
// scripts read. Nothing is drawn; the host's screen listing reads this state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Shader shader;
		public Material(string name) { this.name = name; }
		public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; shader = source.shader; }
		public Material(Shader shader) { name = shader.name; this.shader = shader; }
		public void SetColor(string property, Color value) { color = value; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
	}
	public class MeshRenderer : Renderer { }

	public class Mesh : Object { }
	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}

	public class Skybox : Behaviour { public Material material; }
	public static class RenderSettings { public static Material skybox; }

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1f, range = 10f;
	}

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
		public bool Play(string clip) { return Play(); }
		public void Stop() { startedAt = float.NegativeInfinity; }
		public bool isPlaying
		{
			get { return !float.IsNegativeInfinity(startedAt) && (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || Time.time - startedAt < length); }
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
		public float pitch = 1f, volume = 1f;
		public bool mute, loop, playOnAwake;
		internal AudioClip playing;
		float until = float.NegativeInfinity;
		void Awake() { if (playOnAwake) Play(); }
		public void Play() { Start(clip); }
		public void PlayOneShot(AudioClip one) { Start(one); }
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
