/*
 * Checks presentation and effect components: camera framing, look-at, vignette, lens flare,
 * blinking, lighting, collisions, layers, water, visibility, pooling, invokers, blends, tracers,
 * real-time animation and popups. Each test resets the engine, builds its objects, then sends
 * messages or advances time and asserts on renderers, transforms, animations and pools. A Recorder
 * stands in for message targets and logs the words it receives in order. Curve supplies two-key
 * aspect curves, and Near compares floats within 0.01.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Scene;

public class PresentationTests
{
	// Stands for any object that receives the helpers' messages.
	public class Recorder : MonoBehaviour
	{
		public List<string> log = new List<string>();
		void Open() { log.Add("Open"); }
		void Shown() { log.Add("Shown"); }
		void Done() { log.Add("Done"); }
		void OnBecomeVisible() { log.Add("visible"); }
		void OnBecomeInvisible() { log.Add("invisible"); }
	}

	// Value a at aspect 1, b at aspect 2.
	static AnimationCurve Curve(float a, float b)
	{
		// Both keyframes get zero tangents, so the curve is symmetric between the keys. At aspect
		// 1.5 it evaluates to (a + b) / 2.
		return new AnimationCurve(new Keyframe(1, a), new Keyframe(2, b));
	}

	static Recorder NewRecorder() { return new GameObject("receiver").AddComponent<Recorder>(); }

	/// <summary>
	/// The tolerance absorbs rounding from curve evaluation, trigonometry and accumulated steps.
	/// </summary>
	static void Near(float expected, float actual) { Assert.InRange(actual, expected - 0.01f, expected + 0.01f); }

	[Fact]
	public void AspectCurvesSetCameraPositionAndRotationOnStart()
	{
		Engine.Reset();
		// A 1500 by 1000 screen gives aspect 1.5, so every result is the mean of its pair: FOV 60,
		// size 3, position (1, 2, 3) and rotation x 10, y 20.
		Screen.width = 1500;
		Screen.height = 1000;
		GameObject go = Inactive("cam");
		Camera camera = go.AddComponent<Camera>();
		AspectToFOV fov = go.AddComponent<AspectToFOV>();
		fov.aspectToFOV = Curve(40, 80);
		fov.aspectToSize = Curve(2, 4);
		PositionFromAspect position = go.AddComponent<PositionFromAspect>();
		position.aspectToX = Curve(0, 2);
		position.aspectToY = Curve(0, 4);
		position.aspectToZ = Curve(0, 6);
		RotationFromAspect rotation = go.AddComponent<RotationFromAspect>();
		rotation.aspectToX = Curve(0, 20);
		rotation.aspectToY = Curve(0, 40);
		rotation.aspectToZ = Curve(0, 0);
		rotation.autoDisable = true;
		go.SetActive(true);
		Engine.Step(0.1f);

		Near(60, camera.fieldOfView);
		Near(3, camera.orthographicSize);
		// AspectToFOV removes itself after applying its values, and the engine's == reports a
		// destroyed component as null.
		Assert.True(fov == null);
		Assert.Equal(new Vector3(1, 2, 3), go.transform.localPosition);
		Near(10, go.transform.localEulerAngles.x);
		Near(20, go.transform.localEulerAngles.y);
		// autoDisable turns the rotation component off once it has set the angles.
		Assert.False(rotation.enabled);
	}

	[Fact]
	public void LookAtTurnsOnlyAroundTheVerticalToFaceTheTaggedObject()
	{
		Engine.Reset();
		Spawner();
		GameObject sign = Inactive("sign");
		LookAtXYZ look = sign.AddComponent<LookAtXYZ>();
		look.target = sign.transform;
		look.followObjectTag = "Player";
		look.lookAtOn = LookAtXYZ.LookAtOn.Start;
		// Enabled before the tagged object exists: no script fails, and the post load finds it.
		System.IO.TextWriter stderr = System.Console.Error;
		System.IO.StringWriter errors = new System.IO.StringWriter();
		System.Console.SetError(errors);
		sign.SetActive(true);
		System.Console.SetError(stderr);
		Assert.Equal("", errors.ToString());
		GameObject hero = new GameObject("hero");
		hero.tag = "Player";
		hero.transform.position = new Vector3(10, 5, 0);
		Engine.Step(0.1f);

		// The hero is 10 units along x and 5 up. Turning only about the vertical gives yaw 90 and
		// leaves pitch at 0 despite the height.
		Near(90, sign.transform.eulerAngles.y);
		Near(0, sign.transform.eulerAngles.x);
	}

	[Fact]
	public void VignetteDamageFlashesThenReturnsToNormalByClipLengths()
	{
		Engine.Reset();
		new GameObject("camera").AddComponent<Camera>().tag = "MainCamera";
		GameObject root = Inactive("vignette");
		GameObject normal = Child(root, "Normal");
		Renderer normalRenderer = normal.AddComponent<MeshRenderer>();
		ParticleSystem particles = normal.AddComponent<ParticleSystem>();
		GameObject damage = Child(root, "Damage");
		Renderer damageRenderer = damage.AddComponent<MeshRenderer>();
		Animation animation = damage.AddComponent<Animation>();
		VignetteManager vignette = root.AddComponent<VignetteManager>();
		vignette.vignetteNormalName = "Normal";
		vignette.vignetteDamageName = "Damage";
		vignette.damageAnimation = Clip("hit", 0.5f);
		vignette.returnToNormalAnimation = Clip("back", 1f);
		root.SetActive(true);
		Engine.Step(0.1f);
		Assert.True(normalRenderer.enabled);
		Assert.False(damageRenderer.enabled);

		vignette.StartDamageSquence();
		Assert.True(damageRenderer.enabled);
		Assert.False(normalRenderer.enabled);
		Assert.True(animation.IsPlaying("damage"));

		// After 0.6 s, the 0.5 s damage clip is over. The normal renderer is back on, its
		// particles run and the "normal" animation plays.
		Engine.Run(0.6f, 0.1f);
		Assert.True(normalRenderer.enabled);
		Assert.True(animation.IsPlaying("normal"));
		Assert.True(particles.isPlaying);

		// After the 1 s return clip, the damage renderer goes off and the particles stop.
		Engine.Run(1.1f, 0.1f);
		Assert.False(damageRenderer.enabled);
		Assert.False(particles.isPlaying);

		// A second hit while the first waits: the first's timing no longer cuts the new flash short.
		vignette.StartDamageSquence();
		// The second hit comes 0.3 s after the first. At 0.6 s, the first hit's 0.5 s switch back
		// would have passed, yet the damage flash still shows.
		Engine.Run(0.3f, 0.1f);
		vignette.StartDamageSquence();
		Engine.Run(0.3f, 0.1f);
		Assert.False(normalRenderer.enabled);
		Assert.True(damageRenderer.enabled);
	}

	[Fact]
	public void LensFlareFadesByFacingAndByHitDistance()
	{
		Engine.Reset();
		Spawner();
		GameObject cam = new GameObject("camera");
		cam.tag = "MainCamera";
		Camera camera = cam.AddComponent<Camera>();
		GameObject sun = Inactive("sun");
		sun.transform.position = new Vector3(0, 10, 10);
		LensFlare lensFlare = sun.AddComponent<LensFlare>();
		LensFlareFastFade fade = sun.AddComponent<LensFlareFastFade>();
		fade.rayMask = 1;
		sun.SetActive(true);

		// Nothing hit: alpha is how directly the camera faces the flare (45 degrees off).
		Engine.Step(0.1f);
		// The camera's forward is +z and the sun lies along (0, 10, 10), 45 degrees off, and cos
		// 45 is about 0.707.
		Near(0.707f, lensFlare.color.a);

		// A near hit scales that by the hit distance over the centre-to-corner screen distance.
		GameObject wall = new GameObject("wall");
		wall.transform.position = new Vector3(0, 0, 100);
		wall.AddComponent<BoxCollider>();
		RaycastHit hit;
		Assert.True(Physics.Raycast(camera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)), out hit));
		// This is half the screen diagonal in pixels, the distance that a nearer hit is scaled
		// against.
		float corner = new Vector2(Screen.width / 2f, Screen.height / 2f).magnitude;
		Engine.Step(0.1f);
		Near(0.707f * hit.distance / corner, lensFlare.color.a);

		// A hit farther than that shows the flare in full.
		wall.transform.position = new Vector3(0, 0, 2000);
		Engine.Step(0.1f);
		// Here the hit distance exceeds half the diagonal, and alpha is exactly 1, not 0.707.
		Assert.Equal(1f, lensFlare.color.a);
	}

	[Fact]
	public void BlinkerSetsEveryChildRendererThenStops()
	{
		Engine.Reset();
		GameObject root = Inactive("pickup");
		Renderer own = root.AddComponent<MeshRenderer>();
		GameObject hidden = Inactive("hidden", root);
		// This child is inactive, yet its renderer is switched off too.
		Renderer child = hidden.AddComponent<MeshRenderer>();
		Blinker blinker = root.AddComponent<Blinker>();
		blinker.targetsEnabled = false;
		root.SetActive(true);

		blinker.Initialise();
		Assert.False(own.enabled);
		Assert.False(child.enabled);
		Engine.Step(0.1f);
		// After one step, the blinker disables itself.
		Assert.False(blinker.enabled);
	}

	[Fact]
	public void BlinkerParametersTweensOnStartThenShowsTargetsOrDestroysThem()
	{
		Engine.Reset();
		GameObject crate = Inactive("crate");
		Renderer renderer = Child<MeshRenderer>(crate, "shell");
		BlinkerParameters blink = crate.AddComponent<BlinkerParameters>();
		blink.targets = new Renderer[] { renderer };
		blink.blinker = crate;
		blink.animationClip = Clip("blink", 0.5f);
		blink.recycleAfterBlink = false;
		crate.SetActive(true);
		// The target renderer is off as soon as the object is activated.
		Assert.False(renderer.enabled);

		Engine.Step(0.1f);
		// The scale is zero after the first step and one after the 0.5 s clip, and the targets are
		// then shown.
		Assert.Equal(Vector3.zero, crate.transform.localScale);
		Engine.Run(0.6f, 0.1f);
		Assert.Equal(Vector3.one, crate.transform.localScale);
		Assert.True(renderer.enabled);

		// Recycled and not pooled: the targets go.
		GameObject other = (GameObject)Object.Instantiate(crate);
		// The copy recycles after its blink and is not pooled, so its target child is destroyed.
		other.GetComponent<BlinkerParameters>().recycleAfterBlink = true;
		Engine.Run(0.7f, 0.1f);
		Assert.Equal(0, other.transform.childCount);
	}

	[Fact]
	public void LightingTriggerCrossFadesTheDayNightClipForThePlayerOnly()
	{
		Engine.Reset();
		GameObject cycle = Inactive("cycle");
		cycle.tag = "DayNightCycle";
		GameObject lights = Child(cycle, "lights");
		Animation animation = lights.AddComponent<Animation>();
		AnimationClip dusk = Clip("dusk", 2f);
		animation.AddClip(dusk, "dusk");
		AnimationPlayer player = lights.AddComponent<AnimationPlayer>();
		player.animationNode = animation;
		cycle.SetActive(true);
		GameObject trigger = Inactive("trigger");
		LightingChangeTrigger change = trigger.AddComponent<LightingChangeTrigger>();
		change.dayNightAnimation = dusk;
		change.fadeLength = 1f;
		trigger.SetActive(true);
		GameObject rock = new GameObject("rock");
		GameObject hero = new GameObject("hero");
		hero.tag = "Player";

		// A collider without the Player tag is ignored. The hero's collider cross-fades dusk in,
		// on animation layer 10.
		trigger.SendMessage("OnTriggerEnter", rock.AddComponent<BoxCollider>());
		Assert.False(animation.IsPlaying("dusk"));
		trigger.SendMessage("OnTriggerEnter", hero.AddComponent<BoxCollider>());
		Assert.True(animation.IsPlaying("dusk"));
		Assert.Equal(10, animation["dusk"].layer);
	}

	[Fact]
	public void ForwardedPlayerCollisionFlexesBambooFromTheFrontOnly()
	{
		Engine.Reset();
		GameObject bamboo = new GameObject("bamboo");
		Animation animation = bamboo.AddComponent<Animation>();
		AnimationClip bend = Clip("bend", 1f), spring = Clip("spring", 1f);
		animation.AddClip(bend, "bend");
		animation.AddClip(spring, "spring");
		BambooFlex flex = bamboo.AddComponent<BambooFlex>();
		flex.animationNode = animation;
		flex.collisionEnterAnimation = bend;
		flex.CollisionExitAnimation = spring;
		PassOnCollisionMessage pass = new GameObject("stem").AddComponent<PassOnCollisionMessage>();
		pass.listeners = new GameObject[] { bamboo };
		GameObject hero = new GameObject("hero");
		hero.layer = Layer.Player;
		Collider collider = hero.AddComponent<BoxCollider>();
		// The side contact's normal points along x and the front contact's along z, and only the
		// front one bends the bamboo.
		Collision side = new Collision { collider = collider, contacts = new ContactPoint[] { new ContactPoint { normal = Vector3.right } } };
		Collision front = new Collision { collider = collider, contacts = new ContactPoint[] { new ContactPoint { normal = Vector3.forward } } };

		pass.SendMessage("OnCollisionEnter", side);
		Assert.False(animation.isPlaying);
		pass.SendMessage("OnCollisionEnter", front);
		Assert.True(animation.IsPlaying("bend"));
		// The exit goes to the bamboo directly rather than through the stem, and it plays the
		// spring clip.
		bamboo.SendMessage("OnCollisionExit", front);
		Assert.True(animation.IsPlaying("spring"));
	}

	[Fact]
	public void MissileChangesLayerAfterItsTimeAndRestoresItWhenDisabled()
	{
		Engine.Reset();
		GameObject missile = Inactive("missile");
		MissileLayerChanger changer = missile.AddComponent<MissileLayerChanger>();
		changer.layerChangeObject = missile;
		// changeToLayer is given as a mask, 1 << 12, while the resulting layer is index 12.
		changer.changeToLayer = 1 << 12;
		changer.changeAfterTime = 0.5f;
		missile.SetActive(true);

		// At 0.3 s the layer is still 0. By 0.7 s, past the 0.5 s delay, it is 12, and disabling
		// the changer puts 0 back.
		Engine.Run(0.3f, 0.1f);
		Assert.Equal(0, missile.layer);
		Engine.Run(0.4f, 0.1f);
		Assert.Equal(12, missile.layer);
		changer.enabled = false;
		Assert.Equal(0, missile.layer);
	}

	[Fact]
	public void FirstFrameTurnsOffAutoPhysicsAndRemovesShaderWarmer()
	{
		Engine.Reset();
		GameObject go = new GameObject("setup");
		go.AddComponent<PhysicsUpdate>();
		WarmShaders warm = go.AddComponent<WarmShaders>();
		Engine.Step(0.1f);
		// PhysicsUpdate turns automatic simulation off on the first frame, and WarmShaders has
		// removed itself.
		Assert.False(Physics.autoSimulation);
		Assert.True(warm == null);
	}

	[Fact]
	public void FastBodyEnteringWaterSplashesOnceThenRipples()
	{
		Engine.Reset();
		GameObject water = new GameObject("water");
		// The box is centred at the origin and 1 unit tall, so its top face, where the splash
		// appears, is at y 0.5.
		water.AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
		WaterSplashOnContact splash = water.AddComponent<WaterSplashOnContact>();
		splash.splashEffect = Engine.Prefab("splash");
		splash.rippleEffect = Engine.Prefab("ripple");
		GameObject rock = new GameObject("rock");
		rock.layer = 2;
		rock.transform.position = new Vector3(0, 2, 0);
		Collider collider = rock.AddComponent<BoxCollider>();
		Rigidbody body = rock.AddComponent<Rigidbody>();
		body.velocity = new Vector3(0, -10, 0);

		// Two enter messages from the same falling body produce one splash: once that one is
		// destroyed, none is left.
		water.SendMessage("OnTriggerEnter", collider);
		water.SendMessage("OnTriggerEnter", collider);
		GameObject splashed = GameObject.Find("splash(Clone)");
		Assert.Equal(new Vector3(0, 0.5f, 0), splashed.transform.position);
		Object.Destroy(splashed);
		Engine.Step(0.1f);
		Assert.Null(GameObject.Find("splash(Clone)"));

		// A stay message right away makes no ripple. After 1.5 s, at a horizontal speed of 10, one
		// appears at about 1.6 scale.
		water.SendMessage("OnTriggerStay", collider);
		Assert.Null(GameObject.Find("ripple(Clone)"));
		Engine.Run(1.5f, 0.1f);
		body.velocity = new Vector3(10, 0, 0);
		water.SendMessage("OnTriggerStay", collider);
		Near(1.6f, GameObject.Find("ripple(Clone)").transform.localScale.x);

		// Leaving and entering slowly makes no splash.
		water.SendMessage("OnTriggerExit", collider);
		body.velocity = new Vector3(0, -1, 0);
		water.SendMessage("OnTriggerEnter", collider);
		Assert.Null(GameObject.Find("splash(Clone)"));
	}

	[Fact]
	public void VisibilityMessagesMarkLinesAndReachTargets()
	{
		Engine.Reset();
		// Vector3Array.bounds is shared static state. Clearing every flag lets IndexOf(true) find
		// only this test's slot.
		for(int i = 0; i < Vector3Array.bounds.Count; i++) Vector3Array.bounds[i] = false;
		VectorLine line = new VectorLine(new Vector3[] { Vector3.zero, new Vector3(2, 1, 0) });
		GameObject go = new GameObject("line");
		VisibilityControl control = go.AddComponent<VisibilityControl>();
		control.Setup(line, true);
		// Setup sizes the collider to the line's extent, from (0, 0, 0) to (2, 1, 0).
		Assert.Equal(new Vector3(2, 1, 0), go.GetComponent<BoxCollider>().size);

		go.SendMessage("OnBecameVisible");
		int slot = Vector3Array.bounds.IndexOf(true);
		Assert.True(slot >= 0);
		go.SendMessage("OnBecameInvisible");
		Assert.False(Vector3Array.bounds[slot]);

		// With the line inactive, the static variant marks its bounds on becoming visible but
		// reactivates the line only on the next step.
		line.active = false;
		GameObject still = new GameObject("static");
		still.AddComponent<VisibilityControlStatic>().Setup(line, false);
		still.SendMessage("OnBecameVisible");
		Assert.Contains(true, Vector3Array.bounds);
		Assert.False(line.active);
		Engine.Step(0.1f);
		Assert.True(line.active);

		Recorder target = NewRecorder();
		GameObject sender = new GameObject("sender");
		// The two visibility messages reach the target renamed, in the order sent.
		sender.AddComponent<SendOnVisibleMessages>().target = target.gameObject;
		sender.SendMessage("OnBecameVisible");
		sender.SendMessage("OnBecameInvisible");
		Assert.Equal(new[] { "visible", "invisible" }, target.log);
	}

	[Fact]
	public void RecycledObjectsReturnToThePoolAndLinkedObjectsGoWithTheirOwner()
	{
		Engine.Reset();
		GameObject prefab = Engine.Prefab("spark");
		RecycleAfter recycle = prefab.AddComponent<RecycleAfter>();
		recycle.onTimeout = true;
		recycle.timeout = 0.5f;
		recycle.pooled = true;

		// This copy is pooled with a 0.5 s timeout. It is active at 0.4 s, and at 0.7 s it is
		// inactive but not destroyed.
		GameObject first = UnityPool.Spawn(prefab, Vector3.one, Quaternion.identity, null);
		Engine.Run(0.4f, 0.1f);
		Assert.True(first.activeSelf);
		Engine.Run(0.3f, 0.1f);
		Assert.True(first != null);
		Assert.False(first.activeSelf);
		GameObject second = UnityPool.Spawn(prefab, new Vector3(5, 0, 0), Quaternion.identity, null);
		// The next spawn reuses that same object and moves it to the new position.
		Assert.Same(first, second);
		Assert.Equal(new Vector3(5, 0, 0), second.transform.position);

		// Destroying the prefab through the pool takes back its live copies, as MultiHitCallout does.
		UnityPool.Destroy(prefab);
		Assert.False(second.activeSelf);
		// The prefab itself survives.
		Assert.True(prefab != null);

		// Not pooled: destroyed after the timeout.
		recycle.pooled = false;
		// This copy is not pooled, so it is destroyed once 0.7 s have passed.
		GameObject plain = (GameObject)Object.Instantiate(prefab);
		Engine.Run(0.7f, 0.1f);
		Assert.True(plain == null);

		GameObject owner = new GameObject("owner");
		GameObject linked = new GameObject("linked");
		GameObject pooled = UnityPool.Spawn(prefab, Vector3.zero, Quaternion.identity, null);
		owner.AddComponent<LinkedDestroy>().objectsToDestroy = new GameObject[] { linked, pooled };
		// After the owner is destroyed and two steps pass, the plain linked object is destroyed
		// and the pooled one goes back inactive.
		Object.Destroy(owner);
		Engine.Step(0.1f);
		Engine.Step(0.1f);
		Assert.True(linked == null);
		Assert.True(pooled != null);
		Assert.False(pooled.activeSelf);

		// At a sound's end, on the assigned source, or when the emitter's particles have lived out.
		GameObject sound = Inactive("sound");
		RecycleAfter afterSound = sound.AddComponent<RecycleAfter>();
		afterSound.onSoundEnd = true;
		afterSound.audioSource = Child<AudioSource>(sound, "source");
		afterSound.audioSource.clip = new AudioClip();
		// With a 1 s clip, the object is still there at 0.9 s and gone by 1.2 s. The smoke, with a
		// 1 s particle energy, goes at the same time.
		afterSound.audioSource.clip.length = 1f;
		// Or on its own source, with a shorter timeout.
		GameObject ownSound = Inactive("own sound");
		RecycleAfter afterOwnSound = ownSound.AddComponent<RecycleAfter>();
		afterOwnSound.onSoundEnd = afterOwnSound.onTimeout = true;
		afterOwnSound.timeout = 0.5f;
		AudioClip ownClip = ownSound.AddComponent<AudioSource>().clip = new AudioClip();
		// The 1.3 s clip outlasts the 0.5 s timeout. The object is still there at 1.2 s and gone
		// by 1.5 s, so the sound end decides here.
		ownClip.length = 1.3f;
		GameObject smoke = Inactive("smoke");
		RecycleAfter afterSmoke = smoke.AddComponent<RecycleAfter>();
		afterSmoke.onEmitEnergyEnd = true;
		afterSmoke.emitter = smoke.AddComponent<ParticleEmitter>();
		afterSmoke.emitter.maxEnergy = 1f;
		afterSmoke.emitter.maxEmission = 10f;
		sound.SetActive(true);
		smoke.SetActive(true);
		ownSound.SetActive(true);
		Engine.Run(0.9f, 0.1f);
		Assert.True(sound != null && smoke != null);
		Engine.Run(0.3f, 0.1f);
		Assert.True(sound == null && smoke == null && ownSound != null);
		Engine.Run(0.3f, 0.1f);
		Assert.True(ownSound == null);
	}

	[Fact]
	public void AutomaticInvokeSendsOnEnableAtOnceAndOnStartAfterItsDelay()
	{
		Engine.Reset();
		Recorder target = NewRecorder();
		GameObject go = Inactive("auto");
		InvokerComponent onStart = go.AddComponent<InvokerComponent>();
		onStart.gameObjectTargets = new GameObject[] { target.gameObject };
		onStart.functionName = "Open";
		onStart.delay = 0.5f;
		InvokerComponent onEnabled = go.AddComponent<InvokerComponent>();
		onEnabled.gameObjectTargets = new GameObject[] { target.gameObject };
		onEnabled.functionName = "Shown";
		AutomaticInvoke auto = go.AddComponent<AutomaticInvoke>();
		auto.onStart = onStart;
		auto.onEnabled = onEnabled;

		// onEnabled fires during SetActive. onStart waits its 0.5 s delay: no "Open" at 0.4 s, but
		// there by 0.7 s.
		go.SetActive(true);
		Assert.Equal(new[] { "Shown" }, target.log);
		Engine.Run(0.4f, 0.1f);
		Assert.Equal(new[] { "Shown" }, target.log);
		Engine.Run(0.3f, 0.1f);
		Assert.Equal(new[] { "Shown", "Open" }, target.log);
	}

	[Fact]
	public void BlendPositionStepsTowardTheTargetThenSnapsToIt()
	{
		Engine.Reset();
		Recorder runner = NewRecorder();
		Transform panel = new GameObject("panel").transform;

		Transform sign = new GameObject("sign").transform;

		// A short blend and a longer one: each frame moves toward the target, never past it.
		runner.StartCoroutine(BlendPosition.LocalLinearPosition(0.25f, panel, new Vector3(4, 0, 0)));
		runner.StartCoroutine(BlendPosition.LocalLinearPosition(1.5f, sign, 4, 0, 0));
		float panelX = 0, signX = 0;
		// Eighty frames of 0.02 s make 1.6 s, longer than the 1.5 s blend. In each frame, x must
		// not drop below its last value or pass 4.
		for (int frame = 0; frame < 80; frame++)
		{
			Engine.Step(0.02f);
			Assert.InRange(panel.localPosition.x, panelX, 4);
			Assert.InRange(sign.localPosition.x, signX, 4);
			panelX = panel.localPosition.x;
			signX = sign.localPosition.x;
		}
		Assert.Equal(new Vector3(4, 0, 0), panel.localPosition);
		Assert.Equal(new Vector3(4, 0, 0), sign.localPosition);

		// A zero-length delta blend from (4, 0, 0) leaves the position where it was after a 0.5 s
		// step.
		runner.StartCoroutine(BlendPosition.LocalLinearDeltaPosition(0f, panel, 9, 9, 9));
		Engine.Step(0.5f);
		Assert.Equal(new Vector3(4, 0, 0), panel.localPosition);
	}

	[Fact]
	public void BulletTracerHandsShotsToTheNamedSharedTracer()
	{
		Engine.Reset();
		GameObject server = Inactive(RendererSharedNames.SharedRenderParent);
		SharedBulletTracer shared = server.AddComponent<SharedBulletTracer>();
		shared.scrollCurve = Curve(0, 1);
		shared.fadeCurve = Curve(1, 0);
		server.SetActive(true);
		BulletTracer tracer = new GameObject("gun").AddComponent<BulletTracer>();
		// The per-slot ages are private, so they are read through reflection.
		FieldInfo ages = typeof(SharedBulletTracer).GetField("tracerT", BindingFlags.Instance | BindingFlags.NonPublic);
		float[] age = (float[])ages.GetValue(shared);
		float life = shared.tracerScrollTime + shared.tracerFadeTime;

		// A null start and a zero start are both accepted. Each shot's slot starts at the time
		// offset passed, and the unused slot 2 holds the full life.
		tracer.SpawnTracer(null, new Vector3(0, 0, 10), 0.01f);
		tracer.SpawnTracer(Vector3.zero, new Vector3(0, 0, 10), 0.02f);
		Assert.Equal(0.01f, age[0]);
		Assert.Equal(0.02f, age[1]);
		Assert.Equal(life, age[2]);
		// One 0.1 s step brings both used slots to the full life value.
		Engine.Step(0.1f);
		Assert.Equal(life, age[0]);
		Assert.Equal(life, age[1]);
	}

	[Fact]
	public void RealtimeAnimationRunsOnRealTimeOnlyWhileSlow()
	{
		Engine.Reset();
		GameObject go = Inactive("hud");
		Animation animation = go.AddComponent<Animation>();
		animation.AddClip(Clip("pulse", 10f), "pulse");
		RealtimeAnimation realtime = go.AddComponent<RealtimeAnimation>();
		realtime.animationNode = animation;
		realtime.specificAnimations = new AnimationClip[0];
		realtime.realTimeAnimation = true;
		realtime.realTimeOnlyWhenSlow = true;
		realtime.realTimeAnimationTimeScaleThreshold = 0.5f;
		go.SetActive(true);
		animation.Play("pulse");

		Engine.Step(0.1f);
		// At scale 1, a 0.1 s step adds 0.1 to the clip time.
		Near(0.1f, animation["pulse"].time);
		Time.timeScale = 0f;
		Engine.Run(0.2f, 0.1f);
		// At scale 0, the 0.2 s of real time still advance the clip to 0.3.
		Near(0.3f, animation["pulse"].time);
		Time.timeScale = 1f;
		Engine.Step(0.1f);
		// The first step back at scale 1 leaves the clip at 0.3, and the next step adds 0.1.
		Near(0.3f, animation["pulse"].time);
		Engine.Step(0.1f);
		Near(0.4f, animation["pulse"].time);
	}

	[Fact]
	public void PopupSequenceShowsEachPopupAfterThePreviousIsDismissed()
	{
		Engine.Reset();
		new GameObject("popup data").AddComponent<PersistentShowOncePopupData>();
		Recorder listener = NewRecorder();
		GameObject tutorial = Inactive("tutorial");
		string[] nodes = { "nodeA", "nodeB" };
		for(int i = 0; i < nodes.Length; i++)
		{
			Child(tutorial, nodes[i]).transform.position = new Vector3(i + 1, 0, 0);
		}
		GameObject tipA = Engine.Prefab("tipA"), tipB = Engine.Prefab("tipB");
		// Both tips are on the player UI layer. Moving a spawned tip to the "Disabled" layer is
		// what dismisses it below.
		tipA.layer = tipB.layer = Layers.PlayerUI;
		InvokerComponent started = tutorial.AddComponent<InvokerComponent>();
		started.gameObjectTargets = new GameObject[] { listener.gameObject };
		started.functionName = "Open";
		InvokerComponent finished = tutorial.AddComponent<InvokerComponent>();
		finished.gameObjectTargets = new GameObject[] { listener.gameObject };
		finished.functionName = "Done";
		finished.delay = 0.5f;
		PopupSequence sequence = tutorial.AddComponent<PopupSequence>();
		sequence.popupSequence = new GameObject[] { tipA, tipB };
		sequence.spawnNodes = nodes;
		sequence.popupSpawner = new GameObject("spawner").AddComponent<ShowOncePopupSpawner>();
		sequence.onSequenceStart = started;
		sequence.onSequenceFinished = finished;
		tutorial.SetActive(true);
		Engine.Step(0.1f);

		InvokerComponent starter = new GameObject("starter").AddComponent<InvokerComponent>();
		starter.gameObjectTargets = new GameObject[] { tutorial };
		starter.functionName = "StartSequence";
		// StartSequence spawns tipA at nodeA, (1, 0, 0), and sends Open through the start invoker.
		starter.SendMessage();
		GameObject a = GameObject.Find("tipA(Clone)");
		Assert.Equal(new Vector3(1, 0, 0), a.transform.position);
		Assert.Equal(new[] { "Open" }, listener.log);

		Engine.Step(0.1f);
		// While tipA stays on its layer, tipB is not spawned.
		Assert.Null(GameObject.Find("tipB(Clone)"));
		a.layer = LayerMask.NameToLayer("Disabled");
		Engine.Step(0.1f);
		GameObject b = GameObject.Find("tipB(Clone)");
		Assert.Equal(new Vector3(2, 0, 0), b.transform.position);
		// Each popup shown is added to the shown list in PlayerPrefs, with names joined by '|'.
		Assert.Equal("tipA|tipB", PlayerPrefs.GetString("ID_POPUPS_SHOWN"));

		Engine.Step(0.1f);
		b.layer = LayerMask.NameToLayer("Disabled");
		Engine.Step(0.1f);
		// Dismissing the last popup does not send Done at once. The finish invoker's 0.5 s delay
		// runs first.
		Assert.Equal(new[] { "Open" }, listener.log);
		Engine.Run(0.6f, 0.1f);
		Assert.Equal(new[] { "Open", "Done" }, listener.log);
	}
}
