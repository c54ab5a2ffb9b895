/*
 * Runs a particle simulation on the CPU and passes the result each frame to the Shuriken particle
 * system on the same object. Initialize registers the component with Playground.reference.
 * SetParticleCount sizes every per-particle array through Resize, births each particle at the
 * point Source gives it, spreads start times with SetLifetime and pushes the result through Show.
 * Update is the per-frame loop: it resizes when the count has drifted, adds up skipped frames for
 * updateRate, and either runs a state transition or ages, rebirths and moves each particle under
 * gravity, bending, manipulators, damping and collisions. particleCache and playgroundCache hold
 * parallel arrays indexed by particle and kept at particleCount. Birth reads the target positions
 * its callers have just stored, so those must be set first.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A Particle Playground system. Each frame it births its particles at their source points,
/// moves them by their forces and hands them to the Shuriken particle system on the same object.
/// </summary>
[System.Serializable]
public class PlaygroundParticles : MonoBehaviour
{
	//EXPOSED
	public SOURCE source = SOURCE.State;
	/// <summary>
	/// Indexed by activeState; Source treats an out-of-range index or a state with no positions as
	/// giving no point for any particle.
	/// </summary>
	public List<ParticleState> states = new List<ParticleState>();
	/// <summary>
	/// Update compares this with previousActiveState to detect a change. Initialize copies it
	/// across so the first frame starts no transition.
	/// </summary>
	public int activeState;
	[HideInInspector]
	public int previousActiveState;
	public WorldObject worldObject = new WorldObject();
	public SkinnedWorldObject skinnedWorldObject = new SkinnedWorldObject();
	/// <summary>
	/// Initialize replaces this with a freshly initialized PaintObject when it is null or not
	/// initialized.
	/// </summary>
	public PaintObject paint;
	public TRANSITION transition = TRANSITION.Lerp;
	public float transitionTime = 1.0f;
	/// <summary>
	/// Every per-particle array follows this count. Changing it directly is picked up by the next
	/// Update, which resizes the arrays and redistributes lifetimes.
	/// </summary>
	public int particleCount = 1000;
	/// <summary>
	/// Added once for each full pass over the source points, for the State and world object sources
	/// only.
	/// </summary>
	public Vector3 overflowOffset;
	public float sizeMin = 1.0f;
	public float sizeMax = 1.0f;
	public float lifetime = 5.0f;
	public SORTING sorting = SORTING.Scrambled;
	/// <summary>
	/// Clamped to a valid particle index when NearestNeighbor sorting picks its origin.
	/// </summary>
	public int nearestNeighborOrigin;
	public bool emit = true;
	public bool calculate = true;
	public bool calculateDeltaMovement = true;
	public float deltaMovementStrength = 10.0f;
	public bool onlySourcePositioning = false;
	public float rotationSpeedMin;
	public float rotationSpeedMax;
	public bool applyInitialVelocity;
	public Vector3 initialVelocityMin;
	public Vector3 initialVelocityMax;
	public bool applyInitialLocalVelocity;
	public Vector3 initialLocalVelocityMin;
	public Vector3 initialLocalVelocityMax;
	public bool applyVelocityBending;
	public Vector3 velocityBending;
	public bool applyLifetimeVelocity;
	public Vector3AnimationCurve lifetimeVelocity;
	public Vector3 gravity;
	public float damping;
	public bool collision = false;
	public LayerMask collisionMask = -1;
	public float bounciness = 0.5f;
	public List<PlaygroundCollider> colliders = new List<PlaygroundCollider>();
	public AnimationCurve lifetimeSize;
	public Gradient lifetimeColor;
	/// <summary>
	/// Update calculates only on every updateRate-th frame, and values below 1 count as 1. The
	/// skipped deltaTime is summed, so motion keeps pace with time.
	/// </summary>
	public int updateRate = 1;
	public Transform particleSystemTransform;
	public ParticleSystem shurikenParticleSystem;
	[HideInInspector]
	public ParticleCache particleCache;
	[HideInInspector]
	public PlaygroundCache playgroundCache;

	//PRIVATE
	private int frame;
	/// <summary>
	/// The source used on the last calculated frame, so a change of source can be detected.
	/// </summary>
	private SOURCE previousSource;
	private float skippedTime;
	private bool inTransition;
	private float transitionStartTime;
	private Vector3[] transitionPositions;
	private Color32[] transitionColors;
	/// <summary>
	/// Reused between frames and reallocated only when particleCount changes.
	/// </summary>
	private ParticleSystem.Particle[] shownParticles = new ParticleSystem.Particle[0];

	public virtual void Awake()
	{
		Initialize();
	}

	/// <summary>
	/// Finds the Shuriken particle system, readies the paint source and registers this system in the scene's Playground.
	/// </summary>
	public virtual void Initialize()
	{
		// Falls back to this object's transform and Shuriken system when none are assigned.
		if(!particleSystemTransform) particleSystemTransform = transform;
		if(!shurikenParticleSystem) shurikenParticleSystem = GetComponent<ParticleSystem>();
		if(paint == null || !paint.initialized)
		{
			paint = new PaintObject();
			paint.Initialize();
		}
		previousActiveState = activeState;
		// Playground.reference makes a Playground object if the scene has none. The Contains check
		// keeps a second Initialize from registering the system twice.
		if(!Playground.reference.particleSystems.Contains(this)) Playground.reference.particleSystems.Add(this);
	}

	/// <summary>
	/// Creates a game object with a Shuriken particle system and a Playground system on it.
	/// </summary>
	public static PlaygroundParticles CreateParticleObject(string name, Vector3 position, Quaternion rotation, float scale, Material material)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		go.transform.rotation = rotation;
		go.AddComponent<ParticleSystem>();
		// The material may be null, as Playground.Particle passes.
		go.AddComponent<ParticleSystemRenderer>().sharedMaterial = material;
		PlaygroundParticles particles = go.AddComponent<PlaygroundParticles>();
		// If Awake has already run Initialize, the initialized flag and the Contains check keep
		// this call from adding a second paint source or registration.
		particles.Initialize();
		// Setting both bounds to the scale gives every particle the same size.
		particles.sizeMin = scale;
		particles.sizeMax = scale;
		return particles;
	}

	/// <summary>
	/// Sets the amount of particles and puts every particle on its source point.
	/// </summary>
	public static void SetParticleCount(PlaygroundParticles particles, int amount)
	{
		particles.Resize(amount);
		for(int i=0; i<amount; i++)
		{
			Vector3 position, normal;
			Color32 color;
			bool hasColor;
			// Slots where Source finds no point stay unemitted, so Show leaves them out.
			particles.playgroundCache.emission[i] = particles.Source(i, out position, out normal, out color, out hasColor);
			// Both target positions are equal, so the delta movement in Birth adds nothing here.
			particles.playgroundCache.targetPosition[i] = position;
			particles.playgroundCache.previousTargetPosition[i] = position;
			if(particles.playgroundCache.emission[i]) particles.Birth(i, position, normal, hasColor ? color : particles.LifetimeColor(0));
		}
		// Must come after the positions are stored, because NearestNeighbor sorting reads
		// targetPosition.
		SetLifetime(particles, particles.lifetime);
		// Pushes the particles at once instead of waiting for the next calculated frame.
		particles.Show();
	}

	/// <summary>
	/// Sets the lifetime and gives each particle the start offset its sorting asks for.
	/// </summary>
	public static void SetLifetime(PlaygroundParticles particles, float time)
	{
		particles.lifetime = time;
		int count = particles.particleCount;
		// Resize sets particleCount to the same value, but it cancels any running transition.
		if(particles.playgroundCache.lifetimeOffset == null || particles.playgroundCache.lifetimeOffset.Length != count) particles.Resize(count);
		float[] offset = particles.playgroundCache.lifetimeOffset;
		switch(particles.sorting)
		{
			case SORTING.Scrambled:
				// Each particle gets a random offset between 0 and the lifetime.
				for(int i=0; i<count; i++) offset[i] = Random.Range(0, time);
				break;
			case SORTING.ScrambledLinear:
				// Evenly spaced offsets, then shuffled. With count 4 and time 2 these are 0, 0.5,
				// 1 and 1.5 before the shuffle.
				for(int i=0; i<count; i++) offset[i] = time*i/count;
				for(int i=count-1; i>0; i--)
				{
					// The integer Random.Range excludes its maximum, so j runs from 0 to i
					// inclusive.
					int j = Random.Range(0, i+1);
					float swap = offset[i];
					offset[i] = offset[j];
					offset[j] = swap;
				}
				break;
			case SORTING.Burst:
				// Every particle starts its life at the same moment.
				for(int i=0; i<count; i++) offset[i] = 0;
				break;
			case SORTING.Linear:
				for(int i=0; i<count; i++) offset[i] = time*i/count;
				break;
			case SORTING.Reversed:
				// Linear in reverse: count 4 and time 2 give 1.5, 1, 0.5 and 0.
				for(int i=0; i<count; i++) offset[i] = time*(count-1-i)/count;
				break;
			case SORTING.NearestNeighbor:
			case SORTING.NearestNeighborReversed:
				// Guards the clamp and the origin lookup on an empty system.
				if(count == 0) break;
				Vector3[] positions = particles.playgroundCache.targetPosition;
				Vector3 origin = positions[Mathf.Clamp(particles.nearestNeighborOrigin, 0, count-1)];
				float furthest = 0;
				for(int i=0; i<count; i++) furthest = Mathf.Max(furthest, Vector3.Distance(positions[i], origin));
				for(int i=0; i<count; i++)
				{
					// The distance is scaled to 0..1 by the furthest particle. When all particles
					// sit on the origin, furthest is 0 and every offset is 0.
					float distance = furthest > 0 ? Vector3.Distance(positions[i], origin)/furthest : 0;
					// NearestNeighbor gives the particles nearest the origin the smallest offsets;
					// the reversed mode gives the smallest offsets to the furthest.
					offset[i] = time*(particles.sorting == SORTING.NearestNeighbor ? distance : 1.0f-distance);
				}
				break;
		}
		// A particle's offset is the time until its next birth
		for(int i=0; i<count; i++) particles.playgroundCache.life[i] = time-offset[i];
	}

	public virtual void Update()
	{
		// Catches caches that are not yet allocated, or whose length no longer matches
		// particleCount.
		if(particleCache.particles == null || particleCache.particles.Length != particleCount || playgroundCache.life == null || playgroundCache.life.Length != particleCount)
		{
			int previousCount = playgroundCache.life == null ? 0 : playgroundCache.life.Length;
			Resize(particleCount);
			// Slots beyond the old length start unemitted, so Update births them before they are
			// moved.
			for(int i=previousCount; i<particleCount; i++) playgroundCache.emission[i] = false;
			SetLifetime(this, lifetime);
		}
		// The paint source is kept up to date even while calculation is off.
		if(source == SOURCE.Paint) paint.Update();
		if(!calculate) return;

		// Update rate
		frame++;
		skippedTime += Time.deltaTime;
		// With updateRate 3, frames 3, 6 and 9 calculate, and dt is the sum of the three frames'
		// deltaTime.
		if(frame % Mathf.Max(updateRate, 1) != 0) return;
		float dt = skippedTime;
		skippedTime = 0;

		// State transition
		if(activeState != previousActiveState)
		{
			previousActiveState = activeState;
			// Only the State source starts a transition; other sources just record the new index.
			if(source == SOURCE.State) StartTransition();
		}
		float t = 1.0f;
		// t runs from 0 to 1 over transitionTime. With TRANSITION.None or a zero time it stays at
		// 1, so the transition completes in one step.
		if(inTransition && transition != TRANSITION.None && transitionTime > 0) t = Mathf.Clamp01((Time.time-transitionStartTime)/transitionTime);

		ParticleSystem.Particle[] particles = particleCache.particles;
		for(int i=0; i<particleCount; i++)
		{
			Vector3 sourcePosition, normal;
			Color32 color;
			bool hasColor;
			// A particle without a source point is hidden and left unmoved.
			if(!Source(i, out sourcePosition, out normal, out color, out hasColor))
			{
				playgroundCache.emission[i] = false;
				continue;
			}
			// A particle that appears or changes source has not moved with it
			playgroundCache.previousTargetPosition[i] = playgroundCache.emission[i] && source == previousSource ? playgroundCache.targetPosition[i] : sourcePosition;
			playgroundCache.targetPosition[i] = sourcePosition;

			if(inTransition)
			{
				// During a transition, aging and forces are skipped for every particle.
				Transition(i, t, sourcePosition, color, hasColor);
				continue;
			}

			// Lifetime and rebirth
			if(!playgroundCache.emission[i])
			{
				if(!emit) continue;
				Birth(i, sourcePosition, normal, color);
			}
			playgroundCache.life[i] += dt;
			// At the end of its life a particle restarts at age 0. A lifetime of 0 or less never
			// ends a life.
			if(lifetime > 0 && playgroundCache.life[i] >= lifetime)
			{
				playgroundCache.life[i] = 0;
				// With emit off, a particle that finishes its life goes hidden instead of being
				// reborn.
				if(!emit)
				{
					playgroundCache.emission[i] = false;
					continue;
				}
				Birth(i, sourcePosition, normal, color);
			}
			// A value from 0 to 1 that drives the size, colour and velocity curves.
			float normalizedLife = lifetime > 0 ? playgroundCache.life[i]/lifetime : 0;

			// Forces
			Vector3 position = particles[i].position;
			Vector3 velocity = playgroundCache.velocity[i];
			// Stored before integration so the collision raycast can follow this frame's step.
			playgroundCache.previousParticlePosition[i] = position;
			if(onlySourcePositioning)
			{
				// The particle is pinned to its point, and its velocity is dropped.
				position = sourcePosition;
				velocity = Vector3.zero;
			}
			else
			{
				// Velocity is updated before position, so this frame's step already uses the new
				// velocity.
				velocity += gravity*dt;
				if(applyVelocityBending) velocity += particleSystemTransform.TransformDirection(velocityBending)*dt;
				velocity = Manipulate(position, velocity, dt);
				// Damping 2 with dt 0.02 keeps 0.96 of the speed. Once damping*dt reaches 1 the
				// velocity becomes zero instead of reversing.
				velocity *= Mathf.Clamp01(1.0f-damping*dt);
				position += velocity*dt;
				// The curve moves the position but never enters the stored velocity, so it does
				// not build up over frames.
				if(applyLifetimeVelocity && lifetimeVelocity != null) position += lifetimeVelocity.Evaluate(normalizedLife)*dt;
				if(collision) Collide(playgroundCache.previousParticlePosition[i], ref position, ref velocity);
			}
			playgroundCache.velocity[i] = velocity;
			particles[i].position = position;
			particles[i].velocity = velocity;
			particles[i].rotation += playgroundCache.rotationSpeed[i]*dt;
			particles[i].size = playgroundCache.size[i]*(lifetimeSize != null ? lifetimeSize.Evaluate(normalizedLife) : 1.0f);
			particles[i].color = hasColor ? color : LifetimeColor(normalizedLife);
			// Passes the remaining lifetime to Shuriken, or a fixed 1 when the lifetime is not
			// positive.
			particles[i].lifetime = lifetime > 0 ? lifetime-playgroundCache.life[i] : 1.0f;
		}
		// The transition ends only after a pass with t at 1, so every particle has been placed on
		// its target.
		if(inTransition && t >= 1.0f) inTransition = false;
		previousSource = source;
		Show();
	}

	/// <summary>
	/// The source point of a particle, repeated with the overflow offset when there are more particles than points.
	/// </summary>
	public virtual bool Source(int i, out Vector3 position, out Vector3 normal, out Color32 color, out bool hasColor)
	{
		// Defaults returned by the default case and by sources that fail.
		position = particleSystemTransform.position;
		normal = particleSystemTransform.forward;
		color = new Color32(255, 255, 255, 255);
		hasColor = false;
		int points = 0;
		switch(source)
		{
			case SOURCE.State:
				// An invalid or empty active state gives no point to any particle.
				if(activeState < 0 || activeState >= states.Count || states[activeState].positionLength == 0) return false;
				ParticleState state = states[activeState];
				points = state.positionLength;
				// A state with its own transform supplies parented world positions. Otherwise its
				// local positions are placed with the system's transform.
				position = state.stateTransform ? state.GetParentedPosition(i) : particleSystemTransform.TransformPoint(state.GetPosition(i));
				normal = (state.stateTransform ? state.stateTransform : particleSystemTransform).TransformDirection(state.GetNormal(i));
				if(state.colorLength > 0)
				{
					// A mesh state built without a texture has only blank colours
					Color32 stateColor = state.GetColor(i);
					// A colour counts as set only when one of its four channels is non-zero.
					hasColor = stateColor.r != 0 || stateColor.g != 0 || stateColor.b != 0 || stateColor.a != 0;
					if(hasColor) color = stateColor;
				}
				break;
			case SOURCE.WorldObject:
			case SOURCE.SkinnedWorldObject:
				WorldObjectBase worldObjectSource = source == SOURCE.WorldObject ? (WorldObjectBase)worldObject : skinnedWorldObject;
				if(worldObjectSource == null || !worldObjectSource.transform || worldObjectSource.vertexPositions == null || worldObjectSource.vertexPositions.Length == 0) return false;
				points = worldObjectSource.vertexPositions.Length;
				// i%points wraps extra particles back onto the first vertices.
				position = worldObjectSource.transform.TransformPoint(worldObjectSource.vertexPositions[i%points]);
				// Vertex normals are used only when there is one per vertex; otherwise the
				// system's forward direction stays.
				if(worldObjectSource.normals != null && worldObjectSource.normals.Length == points) normal = worldObjectSource.transform.TransformDirection(worldObjectSource.normals[i%points]);
				break;
			case SOURCE.Paint:
				// Paint has no overflow: particles past the painted points get no source.
				if(paint == null || i >= paint.positionLength) return false;
				position = paint.GetPosition(i);
				normal = paint.GetNormal(i);
				color = paint.GetColor(i);
				hasColor = true;
				return true;
			default:
				// Returns before the offset, which avoids dividing by zero points.
				return true;
		}
		// Integer division counts full passes over the points. With 100 points, particle 250 gets
		// twice the offset.
		position += overflowOffset*(i/points);
		return true;
	}

	/// <summary>
	/// Births a particle at its source point with its initial velocities, size and rotation speed.
	/// </summary>
	public virtual void Birth(int i, Vector3 position, Vector3 normal, Color32 color)
	{
		Vector3 velocity = Vector3.zero;
		if(applyInitialVelocity)
		{
			playgroundCache.initialVelocity[i] = RandomRange(initialVelocityMin, initialVelocityMax);
			velocity += playgroundCache.initialVelocity[i];
		}
		if(applyInitialLocalVelocity)
		{
			// The local velocity is turned so its z axis follows the source normal. A zero normal
			// leaves it unturned.
			playgroundCache.initialLocalVelocity[i] = (normal == Vector3.zero ? Quaternion.identity : Quaternion.LookRotation(normal))*RandomRange(initialLocalVelocityMin, initialLocalVelocityMax);
			velocity += playgroundCache.initialLocalVelocity[i];
		}
		// Carries the source's movement into the particle. A move of 0.1 since the last frame with
		// strength 10 adds 1 to the velocity.
		if(calculateDeltaMovement) velocity += (playgroundCache.targetPosition[i]-playgroundCache.previousTargetPosition[i])*deltaMovementStrength;
		playgroundCache.velocity[i] = velocity;
		playgroundCache.previousParticlePosition[i] = position;
		// Marks the particle as living, so Show includes it.
		playgroundCache.emission[i] = true;
		playgroundCache.birth[i] = Time.time;
		playgroundCache.death[i] = Time.time+lifetime;
		playgroundCache.size[i] = Random.Range(sizeMin, sizeMax);
		playgroundCache.rotationSpeed[i] = Random.Range(rotationSpeedMin, rotationSpeedMax);
		particleCache.particles[i].position = position;
		particleCache.particles[i].velocity = velocity;
		particleCache.particles[i].rotation = playgroundCache.initialRotation[i];
		particleCache.particles[i].size = playgroundCache.size[i];
		particleCache.particles[i].startLifetime = lifetime;
		// Shuriken is given 1 when the lifetime is not positive.
		particleCache.particles[i].lifetime = lifetime > 0 ? lifetime : 1.0f;
		particleCache.particles[i].color = color;
	}

	// Keeps each particle's position and colour where the transition starts from
	void StartTransition()
	{
		// Snapshots each particle's current position and colour and zeroes its velocity. The
		// transition then starts from where the particles stand, and they resume from rest
		// afterwards.
		inTransition = true;
		transitionStartTime = Time.time;
		transitionPositions = new Vector3[particleCount];
		transitionColors = new Color32[particleCount];
		for(int i=0; i<particleCount; i++)
		{
			transitionPositions[i] = particleCache.particles[i].position;
			transitionColors[i] = particleCache.particles[i].color;
			playgroundCache.velocity[i] = Vector3.zero;
		}
	}

	// Moves a particle from where the transition started to its point in the new state
	void Transition(int i, float t, Vector3 target, Color32 color, bool hasColor)
	{
		if(!hasColor) color = LifetimeColor(0);
		// Every particle with a source point is shown during a transition, including ones that
		// were unemitted.
		playgroundCache.emission[i] = true;
		particleCache.particles[i].velocity = Vector3.zero;
		switch(transition)
		{
			case TRANSITION.Fade:
				// The alpha factor |1-2t| goes 1, 0.5, 0, 1 at t 0, 0.25, 0.5, 1. The particle
				// jumps to its target at t 0.5, while it is invisible.
				particleCache.particles[i].position = t < 0.5f ? transitionPositions[i] : target;
				color = t < 0.5f ? transitionColors[i] : color;
				color.a = (byte)(color.a*Mathf.Abs(1.0f-2.0f*t));
				break;
			case TRANSITION.Fade2:
				// Moves the particle while it fades out and back in.
				particleCache.particles[i].position = Vector3.Lerp(transitionPositions[i], target, t);
				color.a = (byte)(color.a*Mathf.Abs(1.0f-2.0f*t));
				break;
			default:
				// Lerp and any other mode blend position and colour together.
				particleCache.particles[i].position = Vector3.Lerp(transitionPositions[i], target, t);
				color = Color.Lerp(transitionColors[i], color, t);
				break;
		}
		particleCache.particles[i].color = color;
	}

	// Pulls or pushes the velocity by every enabled manipulator in range that affects this system's layer
	Vector3 Manipulate(Vector3 position, Vector3 velocity, float dt)
	{
		// The manipulators are shared with every system in the scene through the Playground.
		List<ManipulatorObject> manipulators = Playground.reference.manipulators;
		for(int m=0; m<manipulators.Count; m++)
		{
			ManipulatorObject manipulator = manipulators[m];
			// Skips disabled or transformless manipulators, and any whose layer mask lacks this
			// object's layer bit.
			if(!manipulator.enabled || !manipulator.transform || (manipulator.affects.value & (1<<gameObject.layer)) == 0) continue;
			Vector3 manipulatorPosition = manipulator.transform.position;
			if(!manipulator.Contains(position, manipulatorPosition)) continue;
			Vector3 toManipulator = manipulatorPosition-position;
			switch(manipulator.type)
			{
				case MANIPULATORTYPE.Attractor:
					// A constant pull of strength units per second squared toward the manipulator.
					velocity += toManipulator.normalized*manipulator.strength*dt;
					break;
				case MANIPULATORTYPE.AttractorGravitational:
					// Falls off with squared distance: at 4 units the pull is strength/16. Within
					// 1 unit it is clamped to the plain attractor's strength.
					velocity += toManipulator.normalized*manipulator.strength/Mathf.Max(toManipulator.sqrMagnitude, 1.0f)*dt;
					break;
				case MANIPULATORTYPE.Repellent:
					velocity -= toManipulator.normalized*manipulator.strength*dt;
					break;
			}
		}
		return velocity;
	}

	// Bounces a particle off the collision mask's colliders on its step, then off the collider planes it is still behind
	void Collide(Vector3 previousPosition, ref Vector3 position, ref Vector3 velocity)
	{
		// Raycasts along this frame's step, from the position before integration.
		Vector3 step = position-previousPosition;
		RaycastHit hit;
		if(step.sqrMagnitude > 0 && Physics.Raycast(previousPosition, step, out hit, step.magnitude, collisionMask.value))
		{
			// The particle is set 0.01 off the surface along its normal, so the next raycast does
			// not start inside the collider.
			position = hit.point+hit.normal*0.01f;
			// Reflected and scaled; a bounciness of 0.5 halves the speed.
			velocity = Vector3.Reflect(velocity, hit.normal)*bounciness;
		}
		for(int c=0; c<colliders.Count; c++)
		{
			if(!colliders[c].enabled || !colliders[c].transform) continue;
			// The plane is refreshed every time, so colliders on moving transforms are followed.
			colliders[c].UpdatePlane(false);
			Vector3 planeNormal = colliders[c].plane.normal;
			float distance = colliders[c].plane.GetDistanceToPoint(position);
			if(distance < 0)
			{
				// A negative distance means the particle is behind the plane; subtracting
				// normal*distance puts it back on the plane.
				position -= planeNormal*distance;
				// Reflects only velocity heading into the plane, so a particle already moving away
				// is not turned back.
				if(Vector3.Dot(velocity, planeNormal) < 0) velocity = Vector3.Reflect(velocity, planeNormal)*bounciness;
			}
		}
	}

	Color32 LifetimeColor(float normalizedLife)
	{
		// Without a gradient, particles are white.
		return lifetimeColor != null ? (Color32)lifetimeColor.Evaluate(normalizedLife) : new Color32(255, 255, 255, 255);
	}

	static Vector3 RandomRange(Vector3 min, Vector3 max)
	{
		return new Vector3(Random.Range(min.x, max.x), Random.Range(min.y, max.y), Random.Range(min.z, max.z));
	}

	// Sizes every particle array to the amount, keeping the particles already there
	void Resize(int amount)
	{
		particleCount = amount;
		// Array.Resize creates a missing array and keeps the existing elements up to the new
		// length.
		System.Array.Resize(ref particleCache.particles, amount);
		System.Array.Resize(ref playgroundCache.size, amount);
		System.Array.Resize(ref playgroundCache.life, amount);
		System.Array.Resize(ref playgroundCache.birth, amount);
		System.Array.Resize(ref playgroundCache.death, amount);
		System.Array.Resize(ref playgroundCache.emission, amount);
		System.Array.Resize(ref playgroundCache.rebirth, amount);
		System.Array.Resize(ref playgroundCache.lifetimeOffset, amount);
		System.Array.Resize(ref playgroundCache.velocity, amount);
		System.Array.Resize(ref playgroundCache.initialVelocity, amount);
		System.Array.Resize(ref playgroundCache.initialLocalVelocity, amount);
		System.Array.Resize(ref playgroundCache.targetPosition, amount);
		System.Array.Resize(ref playgroundCache.previousTargetPosition, amount);
		System.Array.Resize(ref playgroundCache.previousParticlePosition, amount);
		System.Array.Resize(ref playgroundCache.scatterPosition, amount);
		System.Array.Resize(ref playgroundCache.initialRotation, amount);
		System.Array.Resize(ref playgroundCache.rotationSpeed, amount);
		System.Array.Resize(ref playgroundCache.parent, amount);
		System.Array.Resize(ref playgroundCache.color, amount);
		System.Array.Resize(ref playgroundCache.changedByProperty, amount);
		System.Array.Resize(ref playgroundCache.changedByPropertyColor, amount);
		System.Array.Resize(ref playgroundCache.changedByPropertyColorLerp, amount);
		System.Array.Resize(ref playgroundCache.changedByPropertySize, amount);
		System.Array.Resize(ref playgroundCache.changedByPropertyTarget, amount);
		System.Array.Resize(ref playgroundCache.changedByPropertyDeath, amount);
		System.Array.Resize(ref playgroundCache.propertyTarget, amount);
		System.Array.Resize(ref playgroundCache.propertyId, amount);
		System.Array.Resize(ref playgroundCache.propertyColorId, amount);
		// A running transition is cancelled, because its snapshot arrays no longer match the
		// count.
		inTransition = false;
	}

	// Hands the living particles to the Shuriken particle system
	void Show()
	{
		// Without a Shuriken system nothing is drawn, but the simulation keeps running.
		if(!shurikenParticleSystem) return;
		if(shownParticles.Length != particleCount) shownParticles = new ParticleSystem.Particle[particleCount];
		int shown = 0;
		for(int i=0; i<particleCount; i++)
		{
			// Living particles are packed at the front of the buffer, and only that many are
			// handed over.
			if(playgroundCache.emission[i]) shownParticles[shown++] = particleCache.particles[i];
		}
		shurikenParticleSystem.SetParticles(shownParticles, shown);
	}
}
