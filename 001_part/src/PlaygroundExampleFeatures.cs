/*
 * Runs an interactive demo of a particle library: Start builds one particle system through the
 * Playground API and sets up its sources, states, collider, velocities and a disabled manipulator,
 * and OnGUI then writes straight into that system's fields every frame. The sources are world
 * objects, a skinned animated object and four image states. GUI choices are kept as integer
 * indices, and the Set* helpers turn them into the library's enums or assets. SetSource and
 * SetWorldObject also re-parent camTarget, so the camera follows whichever source is active.
 * Update turns the rig, zooms and aims the main camera, drives the animator's "Knock" flag and
 * starts a spring-joint drag on each mouse press, while FixedUpdate keeps the current world object
 * and the manipulator inside clampRect. Awake caches the components and image arrays that Start,
 * OnGUI and the helpers rely on, so it has to run first.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlaygroundExampleFeatures : MonoBehaviour 
{
	/// <summary>
	/// The single particle system created in Start. Every GUI control and every Set* helper reads
	/// or writes it, so none of them can run before Start.
	/// </summary>
	private PlaygroundParticles    			particles;
	private Camera         					cam;
	private Transform        				camTransform;
	private Transform 						thisTransform;
	/// <summary>
	/// Taken from skinnedWorldObjectGameObject in Awake. Update and SetSource set its "Knock" bool.
	/// </summary>
	private Animator 						robotAnimator;
	public  Transform[] 					worldObjects;
	public  Transform						skinnedWorldObjectTransform;
	public  GameObject						skinnedWorldObjectGameObject;
	public  Material						skinnedWorldObjectVisibleMaterial;
	public  Material						skinnedWorldObjectInvisibleMaterial;
	public	Transform						manipulatorTransform;
	/// <summary>
	/// Start only ever reads entries 0 and 1 (index x%2), so at least two images are required.
	/// </summary>
	public  Texture2D[]						stateImages;
	public	Texture2D						stateDepthmap;
	/// <summary>
	/// Parallel to lifetimeColorImages: the grid index picked in the GUI selects the gradient at
	/// the same index here.
	/// </summary>
	public  GradientWrapper[]				lifetimeColors;
	public  Material[]						materials;
	public  AnimationCurveWrapper[]			lifetimeSizes;
	public 	Vector3AnimationCurveWrapper[]	lifetimeVelocities;
	/// <summary>
	/// Sent once to Playground.ManipulatorObject in Start. After that, the GUI changes the created
	/// manipulator object, not these four fields.
	/// </summary>
	public 	MANIPULATORTYPE					manipulatorType;
	public 	LayerMask						manipulatorMask;
	public 	float							manipulatorSize;
	public 	float							manipulatorStrength;
	/// <summary>
	/// Created in Start with enabled set to false. Update, FixedUpdate and the Manipulator tab all
	/// check its enabled flag.
	/// </summary>
	private ManipulatorObject				manipulator;
	private Renderer						manipulatorRenderer;
	private Collider						manipulatorCollider;
	private GameObject						manipulatorGo;
	private Rigidbody						manipulatorRb;
	public  Transform						worldObjectCreationPosition;
	public	Transform						camTarget;
	/// <summary>
	/// Used as a box: the x range limits world x and also world z, and the y range limits world y.
	/// Both ClampObject and the drag loop in LiftRigidbody apply it.
	/// </summary>
	public	Rect							clampRect;
	public 	LayerMask						interactionLayer;
	public	Transform						planeCollider;
	public  LayerMask						particleCollisionLayer;
	public 	LayerMask						robotLayer;
	public  GUIStyle						smallLabel;
	public	GUIStyle						smallButton;

	public 	Texture2D[]						worldObjectImages;
	/// <summary>
	/// The index of the pressed button is written straight into particles.activeState. The About
	/// tab shows entry 0 as a small icon.
	/// </summary>
	public	Texture2D[]						stateGuiImages;

	/// <summary>
	/// Built in Awake from the wrapper arrays, because GUILayout.SelectionGrid needs plain
	/// Texture2D arrays.
	/// </summary>
	private	Texture2D[]						lifetimeColorImages;
	private	Texture2D[]						lifetimeSizeImages;
	private	Texture2D[]						lifetimeVelocityImages;

	/// <summary>
	/// A size indicator. OnGUI scales it to twice the manipulator size and sets its alpha from the
	/// strength, and Update turns it toward the camera.
	/// </summary>
	public 	Transform						manipulatorGuiSizeTransform;
	private Renderer						manipulatorGuiSizeRenderer;

	private bool							showGui 							= true;
	private Vector2							scrollPosition;

	/// <summary>
	/// Tab index: 0 is Particles, 1 is Manipulator, 2 is About.
	/// </summary>
	private int 							selectedCategory;
	/// <summary>
	/// Each *Previous field holds the value from before the control is drawn in the same OnGUI
	/// pass, so a real change calls its setter only once.
	/// </summary>
	private int 							selectedSource;
	private int 							selectedSourcePrevious;
	private int 							selectedWorldObject;
	private int 							selectedWorldObjectPrevious;
	
	private int 							selectedTransition;
	
	private float							horizontalColorPos;
	private int 							selectedLifetimeSize;
	private int 							selectedLifetimeColor;
	private int 							selectedLifetimeVelocity;
	private int 							selectedMaterial;
	private int 							selectedLifetimeSorting;
	private int 							selectedManipulatorType;
	private int 							selectedManipulatorTypePrevious;

	/// <summary>
	/// Vertex or position count of the current source. It is refreshed on GUI changes in the
	/// Particles tab, and the "Set Count" button uses it.
	/// </summary>
	private int 							points;

	private	bool							showSkinned 						= true;
	private bool							showSkinnedPrevious 				= true;

	/// <summary>
	/// Animated in Update between 200 and 479 pixels. It also sets how close the mouse must be for
	/// the panel to widen.
	/// </summary>
	private float							guiWidth 							= 479.0f;

	/// <summary>
	/// A copy of particles.overflowOffset taken before the offset sliders run, so OnGUI can tell
	/// whether any of them moved.
	/// </summary>
	private Vector3							overflowOffset;
	/// <summary>
	/// A shared loop counter used by the loops in both Awake and Start.
	/// </summary>
	private int								x;

	/*

	INITIALIZATION

	*/
		
	public virtual void Awake()
	{
		// Get camera and transform
		cam												= Camera.main;
		// Cached once, because Update, LiftRigidbody and the Start parenting all use the camera
		// transform.
		camTransform									= cam.transform;
		thisTransform									= transform;

		// Animator
		robotAnimator									= (Animator)skinnedWorldObjectGameObject.GetComponent(typeof(Animator));

		// Manipulator components
		manipulatorGuiSizeRenderer						= manipulatorGuiSizeTransform.GetComponent<Renderer>();
		manipulatorRenderer								= manipulatorTransform.GetComponent<Renderer>();
		manipulatorGo									= manipulatorTransform.gameObject;
		manipulatorRb									= manipulatorTransform.GetComponent<Rigidbody>();
		manipulatorCollider								= manipulatorTransform.GetComponent<Collider>();
		// The collider stays off until SetManipulatorType copies the manipulator's enabled state
		// onto it.
		manipulatorCollider.enabled 					= false;
		
		// Each image array gets the same length as its wrapper array, so a grid index is always a
		// valid index into the wrapper.
		lifetimeColorImages								= new Texture2D[lifetimeColors.Length];
		for(x = 0; x < lifetimeColorImages.Length; x++){
			lifetimeColorImages[x] 						= lifetimeColors[x].image;
		}
		lifetimeSizeImages								= new Texture2D[lifetimeSizes.Length];
		for(x = 0; x < lifetimeSizeImages.Length; x++){
			lifetimeSizeImages[x] 						= lifetimeSizes[x].image;
		}
		lifetimeVelocityImages							= new Texture2D[lifetimeVelocities.Length];
		for(x = 0; x < lifetimeVelocityImages.Length; x++){
			lifetimeVelocityImages[x] 					= lifetimeVelocities[x].image;
		}
	}

	public virtual void Start()
	{
		/*

		Create a particle system by calling the Particle function

		-------------------------------------------------
		PlaygroundParticles  Playground.Particle()
		-------------------------------------------------
		
		*/
		particles 										= Playground.Particle();
		
		/*
			
			Adjust how your particle system looks
			by setting a material from the materials library

			---------------------------------------------------------------
			void  Playground.SetMaterial(PlaygroundParticles, Material)
			---------------------------------------------------------------
			
		*/ 
		Playground.SetMaterial(particles, materials[0]);
					
		/*
			
			Set a world object to be used as a source

			---------------------------------------------------------------
			void  Playground.WorldObject(PlaygroundParticles, Transform)
			---------------------------------------------------------------
			
		*/
		SetWorldObject(worldObjects[0]);
		
		/*

			Set a skinned world object to be used as a source

			-----------------------------------------------------------------------
			void  Playground.SkinnedWorldObject(PlaygroundParticles, Transform)
			-----------------------------------------------------------------------
			
		*/
		Playground.SkinnedWorldObject(particles, skinnedWorldObjectTransform);
			
		/*
		
			Set which source the particles should use

			SOURCE.WorldObject
			SOURCE.SkinnedWorldObject
			SOURCE.State
		*/
		particles.source								= SOURCE.WorldObject;
		
		/*

			Add some states

			--------------------------------------------------------------------------------
			void  Playground.Add(PlaygroundParticles, Texture2D, float, Vector3, String)
			--------------------------------------------------------------------------------
		
		*/

		for (x = 0; x < 4; x++) {
			// Adds four states. Their images alternate 0, 1, 0, 1, each uses scale 0.1 and offset
			// (-8, 0, 0), and they are named "state 0" to "state 3".
			Playground.Add(particles,
				stateImages[x%2], 
				(0.1f), 
				new Vector3(-8.0f, 0.0f, 0.0f),
				("state " + x)
			);
		}

		// Only states 2 and 3 get the depth map, and they are re-initialized afterwards. This
		// matches OnGUI, which shows the depth slider only when activeState is above 1.
		particles.states[2].stateDepthmap				= stateDepthmap;
		particles.states[3].stateDepthmap				= stateDepthmap;
		particles.states[2].Initialize();
		particles.states[3].Initialize();
		
		// Transition
		particles.transition 							= TRANSITION.Lerp;
		
		// Size
		particles.sizeMin								= 0.01f;
		// Starting size range. The GUI sliders later allow 0.01 to 10.
		particles.sizeMax								= 0.1f;
		
		// Give the particle system some physics
		Playground.AddCollider(particles, planeCollider);
		
		// Collision mask for particles, set after the plane collider is registered.
		particles.collisionMask							= particleCollisionLayer;

		// Parents
		particles.particleSystemTransform.parent 		= camTransform;

		// Manipulator
		manipulator										= Playground.ManipulatorObject(manipulatorType, manipulatorMask, manipulatorTransform, manipulatorSize, manipulatorStrength);
		// The manipulator starts off. The Manipulator tab toggle turns it on.
		manipulator.enabled								= false;

		// Velocities

		particles.applyInitialVelocity 					= true;
		// Initial world velocity is zero, and local velocity ranges from zero to (1, 1, 1). Both
		// stay editable in the Forces section.
		particles.applyInitialLocalVelocity				= true;
		particles.applyVelocityBending					= true;

		particles.initialVelocityMin					= Vector3.zero;
		particles.initialVelocityMax					= Vector3.zero;

		particles.initialLocalVelocityMin				= Vector3.zero;
		particles.initialLocalVelocityMax				= new Vector3(1.0f, 1.0f, 1.0f);

		particles.velocityBending						= Vector3.zero;
	}

	/*

	GUI

	*/

	public virtual void OnGUI()
	{
		// When the panel is minimized, only the title, Reset and ">>" are drawn (see the else
		// branch).
		if(showGui){
			GUILayout.BeginVertical("box", GUILayout.Width(guiWidth));
				scrollPosition 		= GUILayout.BeginScrollView(scrollPosition, false, false);
					GUILayout.BeginHorizontal();
						GUILayout.Label("Particle Playground");
						if(GUILayout.Button("Reset")){
							// Reloads the current scene, which puts every setting back to what
							// Start builds.
							Application.LoadLevel(Application.loadedLevel);
						}
			
						if(GUILayout.Button("Minimize")){
							showGui						= false;
						}
					GUILayout.EndHorizontal();
						
					selectedCategory					= GUILayout.Toolbar(selectedCategory, new string[] {"Particles", "Manipulator", "About"});

					// About
					if(selectedCategory == 2){
						GUILayout.TextArea("Particle Playground v" + Playground.version + "\nOpen up new possibilities to your particles and control them like never before. \nParticle Playground is a toolset which enables new ways of creating, altering and rendering particles.\n\nParticle Playground is developed by Belravia, Stockholm 2014.");
						GUILayout.BeginHorizontal();
							GUILayout.FlexibleSpace();
							
							GUILayout.Label(stateGuiImages[0], GUILayout.Width(16.0f));
							GUILayout.Label("belravia.example");
							
							GUILayout.FlexibleSpace();
						GUILayout.EndHorizontal();
					}else 
					// Manipulator
					if(selectedCategory == 1){

						// Manipulator settings
						GUILayout.BeginVertical("box");
							GUILayout.Label("Manipulator Settings", smallLabel);

							// Enable
							if(GUI.changed){
								manipulator.enabled 				= true;
							}	
							// The enabled toggle is drawn every pass. The changed check after it
							// then brings the collider, GameObject, renderer and position in line
							// with the new state.
							manipulator.enabled						= GUILayout.Toggle(manipulator.enabled, "Manipulator Enabled");
						
							if(GUI.changed){
								// GUI.changed stays set for the rest of this OnGUI pass once any
								// control has changed, so any edit in this tab reaches this call.
								SetManipulatorType(selectedManipulatorType);
							}

							if(manipulator.enabled){
								GUILayout.Label("Type");
								selectedManipulatorTypePrevious 	= selectedManipulatorType;
								// The button index maps through SetManipulatorType: 0 is
								// Attractor, 1 is AttractorGravitational, 2 is Repellent.
								selectedManipulatorType				= GUILayout.Toolbar(selectedManipulatorType, new string[] {"Attractor", "Gravitational", "Repellent"});

								GUILayout.BeginHorizontal();
									GUILayout.Label("Size", GUILayout.Width(80));	
									// Size runs from 1 to 30 and strength from 0 to 100. The
									// labels show each value with two decimals.
									manipulator.size					= GUILayout.HorizontalSlider(manipulator.size, 1.0f, 30.0f);
									GUILayout.Label(manipulator.size.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();

								GUILayout.BeginHorizontal();
									GUILayout.Label("Strength", GUILayout.Width(80));	
									manipulator.strength				= GUILayout.HorizontalSlider(manipulator.strength, 0.0f, 100.0f);
									GUILayout.Label(manipulator.strength.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();

								if(GUI.changed){
									// The indicator scale is twice the size on every axis, so size
									// 5 gives scale 10. The tint alpha is strength/100, so
									// strength 50 gives alpha 0.5. Because sharedMaterial is
									// changed, every renderer using that material changes too.
									manipulatorGuiSizeTransform.localScale	= new Vector3(manipulator.size, manipulator.size, manipulator.size) * 2.0f;
									manipulatorGuiSizeRenderer.sharedMaterial.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f,  manipulator.strength/100.0f)); 
								}

								// Re-applies the type only if the toolbar choice actually moved
								// during this pass.
								if(selectedManipulatorTypePrevious != selectedManipulatorType){
									SetManipulatorType(selectedManipulatorType);
								}
							}
						GUILayout.EndVertical();
					}
					// Particles
					else if(selectedCategory == 0){
						// Source
						GUILayout.BeginVertical("box");
							GUILayout.Label("Source Settings", smallLabel);
							GUILayout.Label("Source");
							selectedSourcePrevious				= selectedSource;
							selectedSource						= GUILayout.Toolbar(selectedSource, new string[] {"World Object", "Skinned World Object", "State"});
							if(selectedSourcePrevious != selectedSource){
								// SetSource hides the other sources, switches particles.source and
								// may raise the particle count.
								SetSource(selectedSource);
							}

							// World object
							if(selectedSource == 0){
								selectedWorldObjectPrevious			= selectedWorldObject;
								// Switching objects goes through SetWorldObject, which deactivates
								// the previous one and places the new one at
								// worldObjectCreationPosition.
								selectedWorldObject					= GUILayout.Toolbar(selectedWorldObject, worldObjectImages);
								if(selectedWorldObjectPrevious != selectedWorldObject){
									SetWorldObject(worldObjects[selectedWorldObject]);
								}

								particles.worldObject.renderer.enabled		= GUILayout.Toggle(particles.worldObject.renderer.enabled, "Render Mesh");
							}else 
							// Skinned world object
							if(selectedSource == 1){
								showSkinnedPrevious					= showSkinned;
								showSkinned							= GUILayout.Toggle(showSkinned, "Render Mesh");

								if(showSkinnedPrevious != showSkinned){
									// The mesh is never deactivated. Instead it swaps between the
									// visible and the invisible material.
									particles.skinnedWorldObject.renderer.material		= (showSkinned == false) ? skinnedWorldObjectInvisibleMaterial : skinnedWorldObjectVisibleMaterial;
								}
							}else 
							// State
							if(selectedSource == 2){
								GUILayout.Label("States");
								particles.activeState				= GUILayout.Toolbar(particles.activeState, stateGuiImages);
								// Only states 2 and 3 were given a depth map in Start, so the
								// slider appears only for them.
								if(particles.activeState > 1){
									GUILayout.Label("Depth Map Strength");
									GUILayout.BeginHorizontal();
										// The strength ranges from -20 to 20.
										particles.states[particles.activeState].stateDepthmapStrength 		= GUILayout.HorizontalSlider(particles.states[particles.activeState].stateDepthmapStrength, -20.0f, 20.0f);
										GUILayout.Label(particles.states[particles.activeState].stateDepthmapStrength.ToString("f2"), GUILayout.Width(60));
									
									if(GUI.changed){
										particles.states[particles.activeState].Initialize();
										// After re-initializing, previousActiveState is set to -1.
										// No state has that index, so the next comparison with
										// activeState counts as a change.
										particles.previousActiveState					= -1;
									}
									GUILayout.EndHorizontal();
								}
								GUILayout.Label("Transition");
								// The index maps through SetTransition: 0 is None, 1 is Lerp, 2 is
								// Fade.
								selectedTransition				= GUILayout.Toolbar(selectedTransition, new string[] {"None", "Lerp", "Fade"});
								if(GUI.changed){
									SetTransition(selectedTransition);
								}

								GUILayout.Label("Transition Time");
								GUILayout.BeginHorizontal();
									particles.transitionTime		= GUILayout.HorizontalSlider(particles.transitionTime, 0.1f, 10.0f);
									GUILayout.Label(particles.transitionTime.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();
							}

							// Recomputes points from whichever source is active. For states it
							// uses the active state's positionLength.
							if(GUI.changed){
								switch(particles.source)
								{
									case SOURCE.WorldObject:
										points							= particles.worldObject.vertexPositions.Length;
										break;
									case SOURCE.SkinnedWorldObject:
										points							= particles.skinnedWorldObject.vertexPositions.Length;
										break;
									case SOURCE.State:
										points							= particles.states[particles.activeState].positionLength;
										break;
									default:
										break;
								}
							}

							GUILayout.BeginHorizontal();
								GUILayout.Label("Points: " + (points), GUILayout.Width(120));
								if(GUILayout.Button("Set Count", smallButton)){
									// Sets the particle count to exactly the shown number of
									// points, which can also lower it.
									Playground.SetParticleCount(particles, points);
								}
							GUILayout.EndHorizontal();

						GUILayout.EndVertical();
						
						// Particles
						GUILayout.BeginVertical("box");
							GUILayout.Label("Particle Settings", smallLabel);

							GUILayout.Label("Particle Count (" + particles.particleCount.ToString() + ")");
							// Slider range is 0 to 50000, and the cast to int drops the fraction.
							particles.particleCount				= (int)GUILayout.HorizontalSlider(particles.particleCount, 0.0f, 50000.0f);

							GUILayout.Label("Overflow Offset");		
							overflowOffset						= particles.overflowOffset;

							GUILayout.BeginHorizontal();
								GUILayout.Label("x", GUILayout.Width(40));
								particles.overflowOffset.x			= GUILayout.HorizontalSlider(particles.overflowOffset.x, -10.0f, 10.0f);
								GUILayout.Label(particles.overflowOffset.x.ToString("f2"), GUILayout.Width(60));
							GUILayout.EndHorizontal();

							GUILayout.BeginHorizontal();
								GUILayout.Label("y", GUILayout.Width(40));
								particles.overflowOffset.y			= GUILayout.HorizontalSlider(particles.overflowOffset.y, -10.0f, 10.0f);
								GUILayout.Label(particles.overflowOffset.y.ToString("f2"), GUILayout.Width(60));
							GUILayout.EndHorizontal();

							GUILayout.BeginHorizontal();
								GUILayout.Label("z", GUILayout.Width(40));
								particles.overflowOffset.z			= GUILayout.HorizontalSlider(particles.overflowOffset.z, -10.0f, 10.0f);
								GUILayout.Label(particles.overflowOffset.z.ToString("f2"), GUILayout.Width(60));
							GUILayout.EndHorizontal();

							// Applies only when calculation is switched off and at least one
							// offset slider changed: the count is then set again to its current
							// value through SetParticleCount.
							if(particles.calculate == false && overflowOffset != particles.overflowOffset){
								Playground.SetParticleCount(particles, particles.particleCount);
							}

							GUILayout.Label("Size");
							GUILayout.BeginHorizontal();
								GUILayout.Label("Min", GUILayout.Width(60));
								particles.sizeMin					= GUILayout.HorizontalSlider(particles.sizeMin, 0.01f, 10.0f);
								GUILayout.Label(particles.sizeMin.ToString("f2"), GUILayout.Width(60));
							GUILayout.EndHorizontal();
							GUILayout.BeginHorizontal();
								GUILayout.Label("Max", GUILayout.Width(60));
								particles.sizeMax					= GUILayout.HorizontalSlider(particles.sizeMax, 0.01f, 10.0f);
								GUILayout.Label(particles.sizeMax.ToString("f2"), GUILayout.Width(60));
							GUILayout.EndHorizontal();

							GUILayout.Space(10);
							
							// Emit and Calculate are separate switches. Every control inside the
							// following block shows only while Calculate is on.
							particles.emit							= GUILayout.Toggle(particles.emit, "Emit Particles");
							particles.calculate						= GUILayout.Toggle(particles.calculate, "Calculate Particles");
							
							if(particles.calculate){
								particles.calculateDeltaMovement	= GUILayout.Toggle(particles.calculateDeltaMovement, "Calculate Delta Movement");
								if(particles.calculateDeltaMovement){
									GUILayout.Label("Delta Movement Strength");
									GUILayout.BeginHorizontal();
										particles.deltaMovementStrength			= GUILayout.HorizontalSlider(particles.deltaMovementStrength, 0.0f, 20.0f);
										GUILayout.Label(particles.deltaMovementStrength.ToString("f2"), GUILayout.Width(60));
									GUILayout.EndHorizontal();
								}
								
								GUILayout.Label("Rotation Speed");
								GUILayout.BeginHorizontal();
									GUILayout.Label("Min", GUILayout.Width(60));
									particles.rotationSpeedMin			= GUILayout.HorizontalSlider(particles.rotationSpeedMin, -360.0f, 360.0f);
									GUILayout.Label(particles.rotationSpeedMin.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();
								GUILayout.BeginHorizontal();
									GUILayout.Label("Max", GUILayout.Width(60));
									particles.rotationSpeedMax			= GUILayout.HorizontalSlider(particles.rotationSpeedMax, -360.0f, 360.0f);
									GUILayout.Label(particles.rotationSpeedMax.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();

								GUILayout.Label("Lifetime");
								GUILayout.BeginHorizontal();
									particles.lifetime					= GUILayout.HorizontalSlider(particles.lifetime, 0.0f, 100.0f);
									GUILayout.Label(particles.lifetime.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();

								GUILayout.Label("Lifetime Size");
								// Three thumbnails per row. The chosen index selects the curve at
								// the same index in lifetimeSizes.
								selectedLifetimeSize				= GUILayout.SelectionGrid(selectedLifetimeSize, lifetimeSizeImages, 3);
									
								if(GUI.changed){
									// GUI.changed covers the whole pass, so an edit to any earlier
									// control also re-applies the currently chosen size curve.
									SetLifetimeSize(lifetimeSizes[selectedLifetimeSize].animationCurve);
								}

								GUILayout.Space(10);
								GUILayout.Label("Forces", smallLabel);
								
								particles.onlySourcePositioning		= GUILayout.Toggle(particles.onlySourcePositioning, "Only Source Positions");

								particles.applyLifetimeVelocity		= GUILayout.Toggle(particles.applyLifetimeVelocity, "Lifetime Velocity");
								if(particles.applyLifetimeVelocity){
									selectedLifetimeVelocity		= GUILayout.SelectionGrid(selectedLifetimeVelocity, lifetimeVelocityImages, 3);
									
									if(GUI.changed){
										// The chosen index selects the curve at the same index in
										// lifetimeVelocities.
										SetLifetimeVelocity(lifetimeVelocities[selectedLifetimeVelocity].vector3AnimationCurve);
									}
								}

								GUILayout.Label("Initial Velocity Min");

								GUILayout.BeginHorizontal();
									GUILayout.Label("x", GUILayout.Width(40));
									particles.initialVelocityMin.x			= GUILayout.HorizontalSlider(particles.initialVelocityMin.x, -20.0f, 20.0f);
									GUILayout.Label(particles.initialVelocityMin.x.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();
								
								GUILayout.BeginHorizontal();
									GUILayout.Label("y", GUILayout.Width(40));
									particles.initialVelocityMin.y			= GUILayout.HorizontalSlider(particles.initialVelocityMin.y, -20.0f, 20.0f);
									GUILayout.Label(particles.initialVelocityMin.y.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();

								GUILayout.BeginHorizontal();
									GUILayout.Label("z", GUILayout.Width(40));
									particles.initialVelocityMin.z			= GUILayout.HorizontalSlider(particles.initialVelocityMin.z, -20.0f, 20.0f);
									GUILayout.Label(particles.initialVelocityMin.z.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();

								GUILayout.Label("Initial Velocity Max");
								
								GUILayout.BeginHorizontal();
									GUILayout.Label("x", GUILayout.Width(40));
									particles.initialVelocityMax.x			= GUILayout.HorizontalSlider(particles.initialVelocityMax.x, -20.0f, 20.0f);
									GUILayout.Label(particles.initialVelocityMax.x.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();
								
								GUILayout.BeginHorizontal();
									GUILayout.Label("y", GUILayout.Width(40));
									particles.initialVelocityMax.y			= GUILayout.HorizontalSlider(particles.initialVelocityMax.y, -20.0f, 20.0f);
									GUILayout.Label(particles.initialVelocityMax.y.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();
								
								GUILayout.BeginHorizontal();
									GUILayout.Label("z", GUILayout.Width(40));
									particles.initialVelocityMax.z			= GUILayout.HorizontalSlider(particles.initialVelocityMax.z, -20.0f, 20.0f);
									GUILayout.Label(particles.initialVelocityMax.z.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();
								
								// The local velocity sliders are greyed out while the State source
								// (index 2) is chosen. The line after those sliders turns
								// GUI.enabled back on.
								GUI.enabled						= (selectedSource != 2);

								GUILayout.Label("Initial Local Velocity Min");
								GUILayout.BeginHorizontal();
									GUILayout.Label("x", GUILayout.Width(40));
									particles.initialLocalVelocityMin.x		= GUILayout.HorizontalSlider(particles.initialLocalVelocityMin.x, -20.0f, 20.0f);
									GUILayout.Label(particles.initialLocalVelocityMin.x.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();
								
								GUILayout.BeginHorizontal();
									GUILayout.Label("y", GUILayout.Width(40));
									particles.initialLocalVelocityMin.y		= GUILayout.HorizontalSlider(particles.initialLocalVelocityMin.y, -20.0f, 20.0f);
									GUILayout.Label(particles.initialLocalVelocityMin.y.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();
								
								GUILayout.BeginHorizontal();
									GUILayout.Label("z", GUILayout.Width(40));
									particles.initialLocalVelocityMin.z		= GUILayout.HorizontalSlider(particles.initialLocalVelocityMin.z, -20.0f, 20.0f);
									GUILayout.Label(particles.initialLocalVelocityMin.z.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();

								GUILayout.Label("Initial Local Velocity Max");
								
								GUILayout.BeginHorizontal();
									GUILayout.Label("x", GUILayout.Width(40));
									particles.initialLocalVelocityMax.x		= GUILayout.HorizontalSlider(particles.initialLocalVelocityMax.x, -20.0f, 20.0f);
									GUILayout.Label(particles.initialLocalVelocityMax.x.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();
								
								GUILayout.BeginHorizontal();
									GUILayout.Label("y", GUILayout.Width(40));
									particles.initialLocalVelocityMax.y		= GUILayout.HorizontalSlider(particles.initialLocalVelocityMax.y, -20.0f, 20.0f);
									GUILayout.Label(particles.initialLocalVelocityMax.y.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();
								
								GUILayout.BeginHorizontal();
									GUILayout.Label("z", GUILayout.Width(40));
									particles.initialLocalVelocityMax.z		= GUILayout.HorizontalSlider(particles.initialLocalVelocityMax.z, -20.0f, 20.0f);
									GUILayout.Label(particles.initialLocalVelocityMax.z.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();
								
								GUI.enabled						= true;

								GUILayout.Label("Velocity Bending");								
								GUILayout.BeginHorizontal();
									GUILayout.Label("x", GUILayout.Width(40));
									particles.velocityBending.x			= GUILayout.HorizontalSlider(particles.velocityBending.x, -20.0f, 20.0f);
									GUILayout.Label(particles.velocityBending.x.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();
								
								GUILayout.BeginHorizontal();
									GUILayout.Label("y", GUILayout.Width(40));
									particles.velocityBending.y			= GUILayout.HorizontalSlider(particles.velocityBending.y, -20.0f, 20.0f);
									GUILayout.Label(particles.velocityBending.y.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();

								GUILayout.BeginHorizontal();
									GUILayout.Label("z", GUILayout.Width(40));
									particles.velocityBending.z			= GUILayout.HorizontalSlider(particles.velocityBending.z, -20.0f, 20.0f);
									GUILayout.Label(particles.velocityBending.z.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();

								GUILayout.Label("Gravity");
								
								GUILayout.BeginHorizontal();
									GUILayout.Label("x", GUILayout.Width(40));
									particles.gravity.x					= GUILayout.HorizontalSlider(particles.gravity.x, -20.0f, 20.0f);
									GUILayout.Label(particles.gravity.x.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();
								
								GUILayout.BeginHorizontal();
									GUILayout.Label("y", GUILayout.Width(40));
									particles.gravity.y					= GUILayout.HorizontalSlider(particles.gravity.y, -20.0f, 20.0f);
									GUILayout.Label(particles.gravity.y.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();

								GUILayout.BeginHorizontal();
									GUILayout.Label("z", GUILayout.Width(40));
									particles.gravity.z					= GUILayout.HorizontalSlider(particles.gravity.z, -20.0f, 20.0f);
									GUILayout.Label(particles.gravity.z.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();

								GUILayout.Label("Damping");
								GUILayout.BeginHorizontal();
									particles.damping					= GUILayout.HorizontalSlider(particles.damping, 0.0f, 10.0f);
									GUILayout.Label(particles.damping.ToString("f2"), GUILayout.Width(60));
								GUILayout.EndHorizontal();

								GUILayout.Space(10);
								// The bounciness slider, from 0 to 2, shows only while collision
								// is on.
								particles.collision						= GUILayout.Toggle(particles.collision, "Collision");
								if(particles.collision){
									GUILayout.Label("Bounciness");
									
									GUILayout.BeginHorizontal();
										particles.bounciness				= GUILayout.HorizontalSlider(particles.bounciness, 0.0f, 2.0f);
										GUILayout.Label(particles.bounciness.ToString("f2"), GUILayout.Width(60));
									GUILayout.EndHorizontal();
								}
								GUILayout.Space(10);
							}
						GUILayout.EndVertical();

						// Rendering
						GUILayout.BeginVertical("box");
							GUILayout.Label("Rendering", smallLabel);

							GUILayout.Label("Lifetime Color");
							// Grid index into lifetimeColors. The gradient is re-applied on any
							// change during this pass.
							selectedLifetimeColor			= GUILayout.SelectionGrid(selectedLifetimeColor, lifetimeColorImages, 3);
							if(GUI.changed){
								SetLifetimeColor(lifetimeColors[selectedLifetimeColor].gradient);
							}

							GUILayout.Label("Material");
							// The index is used directly with the materials array, so that array
							// needs at least three entries in the order Additive, Multiply,
							// Vertex.
							selectedMaterial				= GUILayout.Toolbar(selectedMaterial, new string[] {"Additive", "Multiply", "Vertex"});
							if(GUI.changed){
								Playground.SetMaterial(particles, materials[selectedMaterial]);
							}
						GUILayout.EndVertical();

						// Advanced
						GUILayout.BeginVertical("box");
							GUILayout.Label("Advanced", smallLabel);
							GUILayout.Label("Lifetime Sorting");
							int selectedLifetimeSortingValue			= selectedLifetimeSorting;
							// The index maps through SetLifetimeSorting: 0 is ScrambledLinear,
							// then Burst, Linear, Reversed and NearestNeighbor.
							selectedLifetimeSorting						= GUILayout.Toolbar(selectedLifetimeSorting, new string[] {"Scrambled", "Burst", "Linear", "Reversed", "Neighbor"});

							if(selectedLifetimeSortingValue != selectedLifetimeSorting){
								SetLifetimeSorting(selectedLifetimeSorting);
							}
							
							// The origin slider exists only for NearestNeighbor sorting (index 4).
							// Its range, 0 to particleCount, follows the current count.
							if(selectedLifetimeSorting == 4){
								GUILayout.BeginHorizontal();
									GUILayout.Label("Origin");

									int previousOrigin					= particles.nearestNeighborOrigin;

									particles.nearestNeighborOrigin			= (int)GUILayout.HorizontalSlider(particles.nearestNeighborOrigin, 0, particles.particleCount);
									GUILayout.Label(particles.nearestNeighborOrigin.ToString(), GUILayout.Width(60));

									if(particles.nearestNeighborOrigin != previousOrigin){
										// When the origin changes, lifetimes are set again with
										// the unchanged lifetime value.
										PlaygroundParticles.SetLifetime(particles, particles.lifetime);
									}

								GUILayout.EndHorizontal();
							}

							GUILayout.Label("Update Rate");

							GUILayout.BeginHorizontal();	
								// The left end is 10 and the right end is 1, so dragging right
								// lowers the rate. The cast to int drops the fraction.
								particles.updateRate					= (int)GUILayout.HorizontalSlider(particles.updateRate, 10.0f, 1.0f);
								GUILayout.Label(particles.updateRate.ToString(), GUILayout.Width(60));
							GUILayout.EndHorizontal();
						GUILayout.EndVertical();
					}
				GUILayout.EndScrollView();
			GUILayout.EndVertical();
		}else{
			// The minimized panel: ">>" brings back the full GUI.
			GUILayout.BeginVertical("box");
				GUILayout.BeginHorizontal();
					GUILayout.Label("Particle Playground");
					if(GUILayout.Button("Reset")){
						Application.LoadLevel(Application.loadedLevel);
					}
		
					if(GUILayout.Button(">>")){
						showGui						= true;
					}
				GUILayout.EndHorizontal();
			GUILayout.EndVertical();
		}
	}
	
	public virtual void Update()
	{	
		// Turns the object this script is on. The vertical axis pitches it and the horizontal axis
		// yaws it, at 100 degrees per second at full input.
		Vector3 rotation = thisTransform.rotation.eulerAngles;
		// The % 360 applies only to the yaw increment, not to the summed angle.
		rotation += new Vector3 (Input.GetAxis ("Vertical") * 100 * Time.deltaTime, -Input.GetAxis ("Horizontal") * 100 * Time.deltaTime % 360, 0.0f);
		// Pitch is limited to 0..25 degrees. For example, a pitch of 0 with -0.5 added becomes
		// -0.5 and is clamped back to 0.
		rotation.x = Mathf.Clamp (rotation.x, 0, 25);
		thisTransform.rotation = Quaternion.Euler (rotation);
		
		float zoom = cam.fieldOfView;
		if (Input.GetKey (KeyCode.Q)) {
			zoom += 100 * Time.deltaTime;
		}
		if (Input.GetKey (KeyCode.E)) {
			zoom -= 100 * Time.deltaTime;
		}
		// Q widens and E narrows the field of view by 100 degrees per second, within 26 to 80.
		cam.fieldOfView = Mathf.Clamp (zoom, 26, 80);
		
		Quaternion wantedRotation = Quaternion.LookRotation (camTarget.position - camTransform.position);
		// Uses Time.deltaTime as the slerp fraction, so the camera eases toward camTarget instead
		// of snapping to it.
		camTransform.rotation = Quaternion.Slerp (camTransform.rotation, wantedRotation, Time.deltaTime);

		// Only while the skinned object is the source: a press that hits robotLayer within 100
		// units sets "Knock" to true, a press that misses clears it, and releasing the button
		// always clears it.
		if (particles.source == SOURCE.SkinnedWorldObject){
			if (Input.GetMouseButtonDown (0)) {
				Ray clickRay = cam.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast (clickRay, 100, robotLayer)) {
					robotAnimator.SetBool ("Knock", true);
				} else {
					robotAnimator.SetBool ("Knock", false);
				}
			}
			
			if (Input.GetMouseButtonUp (0)) {
				robotAnimator.SetBool ("Knock", false);	
			}
		}

		// Make the manipulator's size indicator face the camera
		if(manipulator.enabled){
			// Keeps the size indicator facing the camera while the manipulator is on.
			manipulatorGuiSizeTransform.LookAt(camTransform);
		}
			
		// Drag objects under the cursor
		if (Input.GetMouseButtonDown (0)) {
			// A new coroutine starts on every press. If nothing with a rigidbody is under the
			// cursor, it ends at once.
			StartCoroutine(LiftRigidbody());
		}

		// Animate the GUI width
		Vector3 mousePosition = Input.mousePosition;
		// Within 10 pixels of the panel's right edge, the width moves toward 479 at rate 6.
		// Otherwise it moves toward 200 at the slower rate 4.
		if (mousePosition.x < (guiWidth + 10.0f)) {
			guiWidth = Mathf.Lerp (guiWidth, 479.0f, 6 * Time.deltaTime);
		} else {
			guiWidth = Mathf.Lerp (guiWidth, 200.0f, 4 * Time.deltaTime);
		}
	}
	
	public virtual void FixedUpdate()
	{	
		// Clamp objects within the clamp rect
		if (particles.source == SOURCE.WorldObject) {
			// Clamping happens in FixedUpdate to stay in step with the physics step. It covers the
			// world object's rigidbody only while that object is the source.
			ClampObject (particles.worldObject.rigidbody);
		}

		if(manipulator.enabled){
			ClampObject(manipulatorRb);
		}
	}
	
	/*
	
	UTILITY FUNCTIONS
	
	*/
	
	public virtual void SetSource(int newSource)
	{
		// First hides every source: the world object's renderer is turned off, camTarget is moved
		// to the origin, and the skinned object is deactivated with the invisible material. The
		// chosen case then shows only its own source.
		SetWorldObject(null);
		skinnedWorldObjectGameObject.SetActive(false);

		particles.skinnedWorldObject.renderer.material		= skinnedWorldObjectInvisibleMaterial;

		switch(newSource)
		  {
		  		// World object
				case 0:
					particles.source						= SOURCE.WorldObject;
					SetWorldObject(worldObjects[selectedWorldObject]);

					// The count is only raised, never lowered. For example, 500 particles on a
					// 2000-vertex mesh become 2000, while 5000 particles stay 5000.
					if(particles.particleCount < particles.worldObject.vertexPositions.Length){
						Playground.SetParticleCount(particles, particles.worldObject.vertexPositions.Length);
					}
					break;	
				// Skinned world object
		  		case 1:
		  			skinnedWorldObjectGameObject.SetActive(true);
					robotAnimator.SetBool ("Knock", false);
		  			
					particles.source						= SOURCE.SkinnedWorldObject;

					// The camera target follows the skinned object at 0.7 units above its origin.
					camTarget.parent						= skinnedWorldObjectTransform;
					camTarget.localPosition					= new Vector3(0.0f, 0.7f, 0.0f);

					particles.skinnedWorldObject.renderer.material	= (showSkinned == false) ? skinnedWorldObjectInvisibleMaterial : skinnedWorldObjectVisibleMaterial;

					if(particles.particleCount < particles.skinnedWorldObject.vertexPositions.Length){
						Playground.SetParticleCount(particles, particles.skinnedWorldObject.vertexPositions.Length);
					}
		  			break;			
				// State
		  		case 2:
					particles.source						= SOURCE.State;
					// Uses the current active state's position count as the minimum.
					if(particles.particleCount < particles.states[particles.activeState].positionLength){
						Playground.SetParticleCount(particles, particles.states[particles.activeState].positionLength);
					}
					break;
		  }
	}
	
	public virtual void SetWorldObject(Transform newWorldObjectTransform)
	{
		// A null argument only hides the current world object's renderer and detaches camTarget to
		// the origin. The object itself stays active.
		if(newWorldObjectTransform == null){
			particles.worldObject.renderer.enabled			= false;

			// Cam target
			camTarget.parent								= null;
			camTarget.position								= Vector3.zero;
		}else{
			// Unity's bool conversion is false for a missing or destroyed GameObject, so the first
			// switch skips deactivating anything.
			if(particles.worldObject.gameObject){
				particles.worldObject.gameObject.SetActive(false);
			}

			newWorldObjectTransform.gameObject.SetActive(true);
			
			// Registers the new transform with the particle system. The lines after this read the
			// worldObject fields it fills in.
			Playground.WorldObject(particles, newWorldObjectTransform);

			if(particles.worldObject.rigidbody){
				// Stops any motion left over from earlier drags or throws before the object is
				// moved back to the start position.
				particles.worldObject.rigidbody.velocity	= Vector3.zero;
				particles.worldObject.rigidbody.angularVelocity	= Vector3.zero;
			}

			particles.worldObject.transform.position		= worldObjectCreationPosition.position;
			particles.worldObject.transform.rotation		= worldObjectCreationPosition.rotation;

			particles.worldObject.renderer.enabled			= true;

			// Cam target
			camTarget.parent								= newWorldObjectTransform;
			camTarget.localPosition							= Vector3.zero;
		}

	}
	
	public virtual void SetTransition(int newTransition)
	{
		// Any index outside 0..2 leaves the transition unchanged.
		switch(newTransition)
		  {
		    case 0:
				particles.transition						= TRANSITION.None;
		        break;
		    case 1:
				particles.transition						= TRANSITION.Lerp;
		        break;
		    case 2:
				particles.transition						= TRANSITION.Fade;
		        break;
		  }
	} 


	/*
	
		Lifetime size
	
	 */
	public virtual void SetLifetimeSize(AnimationCurve animationCurve) { particles.lifetimeSize				= animationCurve; }

	/// <summary>
	/// Stores the chosen curve on the particle system. This is the same pattern as SetLifetimeSize
	/// and SetLifetimeColor.
	/// </summary>
	public virtual void SetLifetimeVelocity(Vector3AnimationCurve vector3AnimationCurve) 	{ particles.lifetimeVelocity		= vector3AnimationCurve; }
	
	public virtual void SetLifetimeColor(Gradient gradient) 				{ particles.lifetimeColor			= gradient; }
	
	/// <summary>
	/// Maps the toolbar index to a SORTING value. Indices outside 0..4 leave the sorting unchanged.
	/// </summary>
	public virtual void SetLifetimeSorting(int newSorting) 				{ 
		switch(newSorting)
		{
		    case 0:
				particles.sorting			= SORTING.ScrambledLinear;
		        break;
		    case 1:
				particles.sorting			= SORTING.Burst;
		        break;
		    case 2:
				particles.sorting			= SORTING.Linear;
		        break;
		    case 3:
				particles.sorting			= SORTING.Reversed;
		        break;
		    case 4:
				particles.sorting			= SORTING.NearestNeighbor;
		        break;
		}

		// Sets lifetimes again with the unchanged lifetime value after the sorting field is
		// written.
		Playground.SetLifetime(particles, particles.lifetime);
	}

	/// <summary>
	/// Maps 0..2 to Attractor, AttractorGravitational and Repellent. It then brings the collider,
	/// GameObject and renderer in line with the enabled flag.
	/// </summary>
	public virtual void SetManipulatorType(int newManipulatorType)	{
			switch(newManipulatorType){
				case 0:
					manipulator.type		= MANIPULATORTYPE.Attractor;
					break;
				case 1:
					manipulator.type		= MANIPULATORTYPE.AttractorGravitational;
					break;
				case 2:
					manipulator.type		= MANIPULATORTYPE.Repellent;
					break;
			}

			manipulatorCollider.enabled		= manipulator.enabled;
			manipulatorGo.SetActive(manipulator.enabled);
			
			manipulatorRenderer.enabled 	= manipulator.enabled;
			// Each call moves the manipulator back to worldObjectCreationPosition. Since OnGUI
			// calls this on any change in the Manipulator tab, moving a slider puts it back there
			// too.
			manipulatorTransform.position 	= worldObjectCreationPosition.position;
	} 
	
	public virtual IEnumerator LiftRigidbody()
	{
		RaycastHit hit = new RaycastHit ();

		// Check if theres an interactable object under the mouse cursor
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		// Casts up to 100 units against interactionLayer. Hits without a rigidbody are ignored.
		if (Physics.Raycast (ray, out hit, 100, interactionLayer)) {
			if( hit.rigidbody ) {
				Rigidbody rb			= hit.rigidbody;

				Vector3 dragPos;
				Vector2 previousPos		= Vector2.zero;
				Vector2 dragDelta		= Vector2.zero;

				// Clears the body's motion so the spring starts from rest.
				rb.angularVelocity 		= Vector3.zero;
				rb.velocity				= Vector3.zero;

				// For the drag effect, a new gameObject with the components Rigidbody (kinematic) and SpringJoint will be created
				GameObject sjGameObject 			= new GameObject("Fixed Joint");
				Transform sjTransform	 			= sjGameObject.transform;
				Rigidbody sjRigidbody 	 			= (Rigidbody)sjGameObject.AddComponent(typeof(Rigidbody));
				SpringJoint springJoint 			= (SpringJoint)sjGameObject.AddComponent(typeof(SpringJoint));

				sjTransform.position				= hit.point;
				sjRigidbody.isKinematic				= true;

				springJoint.connectedBody			= rb;
				springJoint.spring					= 1000.0f;
				springJoint.damper					= 1.0f;
				springJoint.breakForce				= float.PositiveInfinity;
				springJoint.breakTorque				= float.PositiveInfinity;
				
				// Drag, move the rigidbody gameobject towards the cursor
				while(Input.GetMouseButton (0)){
					// Depth is the hit point's z in camera space, so the cursor moves on a plane
					// at the distance where the object was grabbed.
					dragPos							= cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, camTransform.InverseTransformPoint(hit.point).z));
					// The anchor closes 10*deltaTime of the gap each frame rather than jumping to
					// the cursor.
					sjTransform.position			= Vector3.Lerp(sjTransform.position, camTransform.TransformDirection(camTransform.InverseTransformPoint(dragPos).x, dragPos.y, dragPos.z), 10*Time.deltaTime);
					
					// Pixel movement since the previous iteration. Its value when the button is
					// released becomes the throw.
					dragDelta						= Input.mousePosition - (Vector3)previousPos;
					previousPos						= Input.mousePosition;
					
					// Apply clamping to the springjoint		
					if (sjTransform.position.y > clampRect.yMax) {
						sjTransform.position= new Vector3(sjTransform.position.x, clampRect.yMax, sjTransform.position.z);
					} else if (sjTransform.position.y < clampRect.yMin) {
						sjTransform.position= new Vector3(sjTransform.position.x, clampRect.yMin, sjTransform.position.z);
					}
					
					if (sjTransform.position.x < clampRect.xMin) {
						sjTransform.position= new Vector3(clampRect.xMin, sjTransform.position.y, sjTransform.position.z);
					} else if (sjTransform.position.x > clampRect.xMax) {
						sjTransform.position= new Vector3(clampRect.xMax, sjTransform.position.y, sjTransform.position.z);
					}
					
					if (sjTransform.position.z < clampRect.xMin) {
						sjTransform.position= new Vector3(sjTransform.position.x, sjTransform.position.y, clampRect.xMin);
					} else if (sjTransform.position.z > clampRect.xMax) {
						sjTransform.position= new Vector3(sjTransform.position.x, sjTransform.position.y, clampRect.xMax);
					}
					
					// Ends this iteration. The loop checks the mouse button again on a later
					// frame.
					yield return typeof(WaitForFixedUpdate);
				}
				
				// Destroy the gameobject with the rigidbody and springjoint component 
				Destroy(sjGameObject);
				
				// Apply forces to the original gameobject's rigidbody
				rb.AddForce( camTransform.TransformDirection(dragDelta.x, dragDelta.y, 0), ForceMode.Impulse);
			}
		}
	}
	
	/// <summary>
	/// Pushes the body back inside clampRect and reflects the velocity on that axis at half speed.
	/// For example, y = -0.2 with yMin 0 and vy = -4 becomes y = 0 and vy = 2.
	/// </summary>
	public virtual void ClampObject(Rigidbody r)
	{
		Vector3 rigidbodyPosition 					= r.position;

		if (rigidbodyPosition.y > clampRect.yMax) {
			// rigidbodyPosition is updated along with r.position, so the x and z checks that
			// follow build on the corrected y.
			r.position								=
				rigidbodyPosition = new Vector3(rigidbodyPosition.x, clampRect.yMax, rigidbodyPosition.z);

			r.velocity 								=
				new Vector3(r.velocity.x, -r.velocity.y * 0.5f, r.velocity.z);
		} else if (rigidbodyPosition.y < clampRect.yMin) {
			r.position 								=
				rigidbodyPosition = new Vector3(rigidbodyPosition.x, clampRect.yMin, rigidbodyPosition.z);

			r.velocity 								=
				new Vector3(r.velocity.x, -r.velocity.y * 0.5f, r.velocity.z);
		}
		
		if (rigidbodyPosition.x < clampRect.xMin) {
			r.position 								=
				rigidbodyPosition = new Vector3(clampRect.xMin, rigidbodyPosition.y, rigidbodyPosition.z);
			
			r.velocity	 							=
				new Vector3(-r.velocity.x * 0.5f, r.velocity.y, r.velocity.z);
		} else if (rigidbodyPosition.x > clampRect.xMax) {
			r.position 								=
				rigidbodyPosition = new Vector3(clampRect.xMax, rigidbodyPosition.y, rigidbodyPosition.z);
			
			r.velocity 								=
				new Vector3(-r.velocity.x * 0.5f, r.velocity.y, r.velocity.z);
		}
		
		// The z axis uses the same xMin/xMax limits as x.
		if (rigidbodyPosition.z < clampRect.xMin) {
			r.position 								=
				new Vector3(rigidbodyPosition.x, rigidbodyPosition.y, clampRect.xMin);

			r.velocity 								=
				new Vector3(r.velocity.x, r.velocity.y, -r.velocity.z * 0.5f);
		} else if (rigidbodyPosition.z > clampRect.xMax) {
			r.position 								=
				new Vector3(rigidbodyPosition.x, rigidbodyPosition.y, clampRect.xMax);
			
			r.velocity 								=
				new Vector3(r.velocity.x, r.velocity.y, -r.velocity.z * 0.5f);
		}
	}
}
