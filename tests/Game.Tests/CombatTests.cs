/*
 * Exercises the combat scripts frame by frame: guns, hits, kills, awards, thrown and fired shells,
 * and HUD power-ups. Each test resets the engine and builds the level objects the scripts need,
 * mostly through Level. It makes prefabs with Engine.Prefab, copies them with Live, and drives
 * them by direct calls, SendMessage and Engine.Step or Run. Spawned effects and awards are counted
 * by their clone names through Count. Static tallies such as accolades, pedometer counts and
 * challenge values are read before and compared after, since they carry over between tests.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Scene;

public class CombatTests
{
	// Stands for any script that listens to a Health.
	public class HitRecorder : MonoBehaviour
	{
		public List<Health.OnDamagedParameters> damaged = new List<Health.OnDamagedParameters>();
		public int kills;
		void OnDamaged(Health.OnDamagedParameters parameters) { damaged.Add(parameters); }
		void OnKill(bool gameOver) { kills++; }
	}

	/// <summary>
	/// Renames the copy so Find and Count can use the plain name, for example Charlie rather than
	/// Charlie(Clone), the name Instantiate gives.
	/// </summary>
	static GameObject Live(GameObject prefab, string name)
	{
		GameObject live = (GameObject)Object.Instantiate(prefab);
		live.name = name;
		return live;
	}

	/// <summary>
	/// A counter whose shown value is the TextMesh on its own object; the tests read either its
	/// Count or that text.
	/// </summary>
	static StatCounter Counter(string name)
	{
		GameObject gameObject = new GameObject(name);
		StatCounter counter = gameObject.AddComponent<StatCounter>();
		counter.hudElement = gameObject.AddComponent<TextMesh>();
		return counter;
	}

	/// <summary>
	/// Counts every live object with exactly this name through its Transform, so copies count under
	/// Name(Clone) and destroyed ones drop out.
	/// </summary>
	static int Count(string name)
	{
		int count = 0;
		foreach(Object found in Object.FindObjectsOfType(typeof(Transform)))
		{
			if(found.name == name) count++;
		}
		return count;
	}

	// What a level holds for the combat scripts: the camera, the dynamic bin, the combo and body counters.
	static StatCounter Level()
	{
		GameObject camera = new GameObject("player_camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<SlowTimeController>();
		camera.AddComponent<TempFocus>();
		new GameObject("DynamicBin");
		ComboCounter combo = new GameObject("SpeedComboCounter").AddComponent<ComboCounter>();
		combo.comboCounter = new GameObject("ComboHits").AddComponent<StatCounterFloat>();
		combo.comboCounter.hudElement = combo.comboCounter.gameObject.AddComponent<TextMesh>();
		combo.multiplyCounter = Counter("ComboMultiplier");
		// Set in every level so no earlier test's difficulty or speed carries into this one; the
		// achievement ids the tests use name the Normal mode.
		DifficultySettings.Instance.currentDifficulty = DifficultyMode.Normal;
		DifficultySettings.Instance.gameSpeedMultiplier = 1f;
		return Counter("BodyCounter");
	}

	// A charlie: its Health on the root, a shootable hit box "Hips" and its death script.
	static GameObject CharliePrefab(string name, Vector3 position, float hitPoints)
	{
		GameObject prefab = Engine.Prefab(name);
		// Placed on the prefab, so every Live copy and its hit box start at this point.
		prefab.transform.position = position;
		prefab.AddComponent<Health>().maxHitPoints = hitPoints;
		GameObject hips = Child(prefab, "Hips");
		hips.AddComponent<BoxCollider>();
		hips.AddComponent<Shootable>();
		CharlieDeath death = prefab.AddComponent<CharlieDeath>();
		// The death script moves these objects to another layer; the damage test sees the hips end
		// in NoPlayerCollision.
		death.layerChangeObjects = new GameObject[] { hips };
		death.deactivateScripts = new Behaviour[0];
		return prefab;
	}

	static GameObject Award(string name, int score)
	{
		GameObject award = Engine.Prefab(name);
		award.AddComponent<SpecialMessage>().score = score;
		return award;
	}

	static InGameAchievementControl Achievements(params string[] ids)
	{
		InGameAchievementControl control = new GameObject("AchievementControl").AddComponent<InGameAchievementControl>();
		control.achievements = new InGameAchievement[ids.Length];
		for(int i = 0; i < ids.Length; i++)
		{
			control.achievements[i] = new InGameAchievement();
			control.achievements[i].id = ids[i];
		}
		return control;
	}

	/// <summary>
	/// A bare Animation on its own named object, for the HUD pieces the hero's shooting animates.
	/// </summary>
	static Animation Blinking(string name) { return new GameObject(name).AddComponent<Animation>(); }

	// The hero with its shooting, as the level holds it; named "Hero" like the scene object.
	static PlayerShooting Hero()
	{
		GameObject prefab = Engine.Prefab("Hero");
		Animation animation = prefab.AddComponent<Animation>();
		prefab.AddComponent<MeshRenderer>();
		prefab.AddComponent<Health>().maxHitPoints = 5f;
		prefab.AddComponent<PlayerMovement>();
		PlayerAnimation playerAnimation = prefab.AddComponent<PlayerAnimation>();
		playerAnimation.bonusBulletsAnimation = Clip("BonusBullets");
		// Registered under its own name so the state can be looked up as BonusBullets.
		animation.AddClip(playerAnimation.bonusBulletsAnimation, "BonusBullets");
		PlayerShooting shooting = prefab.AddComponent<PlayerShooting>();
		shooting.playerAnimation = playerAnimation;
		shooting.recoilAnimationNode = animation;
		shooting.player = prefab;
		// A layer mask with only bit 0 set, the Default layer, which the charlie hit boxes keep
		// unless a test moves them.
		shooting.charlieLayers = 1;
		// The name of the Crosshair child made just below.
		shooting.gunCrosshair = "Crosshair";
		GameObject crosshair = Child(prefab, "Crosshair");
		crosshair.AddComponent<MeshRenderer>();
		crosshair.AddComponent<Animation>();
		shooting.pcCrosshair = crosshair.transform;
		Child(prefab, "InfoMessage").AddComponent<InfoMessage>();
		shooting.pcBarShells = Blinking("BarShells").transform;
		shooting.gunIcon = Blinking("GunIcon").gameObject;
		shooting.hudBarShellsAnimation = Blinking("HudBarShells");
		shooting.hudCrosshairAnimation = Blinking("HudCrosshair");
		shooting.bonusShoot1 = Clip("Blink1", 10f);
		shooting.bonusShoot2 = Clip("Blink2", 10f);
		return Live(prefab, "Hero").GetComponent<PlayerShooting>();
	}

	static GameObject Gun(string name, AccuracyCounter accuracy)
	{
		GameObject prefab = Engine.Prefab(name);
		prefab.AddComponent<MeshRenderer>();
		Animation recoil = prefab.AddComponent<Animation>();
		recoil.clip = Clip("Recoil");
		PlayerGun gun = prefab.AddComponent<PlayerGun>();
		gun.recoilAnimation = recoil;
		gun.recoilDetailAnimation = recoil;
		gun.aimRotationAnimation = Clip("AimYaw");
		gun.aimRotationPitchAnimation = Clip("AimPitch");
		// The test expects the hero's shooting to take over this 40 and the clip to start full at
		// 6.
		gun.bulletRadiusCharlie = 40f;
		gun.ammoCapacity = 6;
		gun.accuracyCounter = accuracy;
		return prefab;
	}

	[Fact]
	public void GunIsSetUpFromItsPrefabAndAShotAtACharlieDamagesItAndCountsAccuracy()
	{
		Engine.Reset();
		StatCounter bodies = Level();
		AccuracyCounter accuracy = new GameObject("Accuracy").AddComponent<AccuracyCounter>();
		accuracy.totalShots = Counter("Shots");
		accuracy.totalHits = Counter("Hits");
		accuracy.accuracy = Counter("AccuracyPercent");
		PlayerShooting shooting = Hero();

		// The gun is copied under the hero with its prefab name, becomes
		// PlayerWeapon.playerWeapon, and moves the AimPitch state to animation layer 2.
		shooting.InitialiseGun(Gun("Rifle", accuracy));
		PlayerGun rifle = shooting.GetComponentInChildren<PlayerGun>();
		Assert.Equal("Rifle", rifle.name);
		Assert.Equal(40f, shooting.bulletRadiusCharlie);
		Assert.Equal(2, shooting.recoilAnimationNode["AimPitch"].layer);
		Assert.Same(rifle, PlayerWeapon.playerWeapon);
		Assert.Equal(6, rifle.bulletsInClip);

		// A new gun replaces the old one; the crosshair stays.
		shooting.InitialiseGun(Gun("Shotgun", accuracy));
		// Destroying the old gun takes effect at the end of the frame, so a frame is stepped
		// before the lookups.
		Engine.Step(0.1f);
		Assert.Null(shooting.transform.Find("Rifle"));
		Assert.NotNull(shooting.transform.Find("Shotgun"));
		Assert.NotNull(shooting.transform.Find("Crosshair"));

		shooting.HideGun();
		// Hiding turns off the hero's and the gun's renderers but leaves the crosshair drawn;
		// showing brings the gun back.
		Assert.False(shooting.renderer.enabled);
		Assert.False(shooting.transform.Find("Shotgun").renderer.enabled);
		Assert.True(shooting.pcCrosshair.renderer.enabled);
		shooting.ShowGun();
		Assert.True(shooting.transform.Find("Shotgun").renderer.enabled);

		// One hit point at 10 along z, straight ahead of a ray from the origin; the -1 below is a
		// mask of every layer.
		Health charlie = Live(CharliePrefab("Charlie", new Vector3(0f, 0f, 10f), 1f), "Charlie").GetComponent<Health>();
		Ray ray = new Ray(Vector3.zero, Vector3.forward);
		RaycastHit hit;
		Assert.True(Physics.Raycast(ray, out hit, 100f, -1));
		Shootable hips = hit.collider.GetComponent<Shootable>();
		bool accurate;
		shooting.ShootInstantRay(hit, ray, hips, 1, null, 1f, 0f, PlayerGun.WeaponType.Generic, Vector3.zero, null, Vector3.zero, 0f, false, false, false, out accurate);
		Assert.True(accurate);
		Assert.False(charlie.Alive);
		// One hit out of one counted shot shows 100.
		Assert.Equal("100", accuracy.accuracy.hudElement.text);

		// A shot at a dead charlie is a miss.
		shooting.ShootInstantRay(hit, ray, hips, 2, null, 1f, 0f, PlayerGun.WeaponType.Generic, Vector3.zero, null, Vector3.zero, 0f, false, false, false, out accurate);
		Assert.False(accurate);
		// Shooting the dead hips counts as a shot but not a hit, so 1 of 2 gives 50; the body was
		// counted once.
		Assert.Equal(50, accuracy.accuracy.Count);
		Assert.Equal(1, bodies.Count);

		// A shootable with no Health above it takes the shot and counts nothing.
		shooting.ShootInstantRay(hit, ray, new GameObject("Crate").AddComponent<Shootable>(), 3, null, 1f, 0f, PlayerGun.WeaponType.Generic, Vector3.zero, null, Vector3.zero, 0f, false, false, false, out accurate);
		// Still 50: had the crate counted as a shot, 1 hit in 3 would have lowered it.
		Assert.Equal(50, accuracy.accuracy.Count);

		// Aim rays: into empty space; at a charlie only the auto-aim sphere reaches (the secondary cast misses
		// it); into empty space again with that secondary shot pending.
		Live(CharliePrefab("Target", new Vector3(0f, 0f, 10f), 1f), "Target");
		List<RaycastHit> hits = new List<RaycastHit>();
		float distance = 100f;
		Ray away = new Ray(Vector3.zero, -Vector3.forward);
		// Backwards from the origin nothing is in range: the list holds one hit with no collider.
		shooting.GetRayHitsList(ref hits, ref distance, away, 100f, 3f, 0f, false);
		Assert.Null(Assert.Single(hits).collider);
		shooting.GetRayHitsList(ref hits, ref distance, new Ray(new Vector3(3f, 0f, 0f), Vector3.forward), 100f, 3f, 0f, false);
		shooting.GetRayHitsList(ref hits, ref distance, away, 100f, 3f, 0f, false);
		Assert.Null(Assert.Single(hits).collider);
		// The distance passed by reference comes back at the full 100 for a ray that hit nothing.
		Assert.Equal(100f, distance);
	}

	[Fact]
	public void DamageReachesTheListenersAndAKillCountsTheBodyAndTalliesTheCombo()
	{
		Engine.Reset();
		StatCounter bodies = Level();
		ComboCounter combo = ComboCounter.instance;
		combo.useTimeOut = true;
		combo.timeOut = 1f;
		Health charlie = Live(CharliePrefab("Charlie", Vector3.zero, 2f), "Charlie").GetComponent<Health>();
		HitRecorder recorder = new GameObject("Recorder").AddComponent<HitRecorder>();
		charlie.AddListener(recorder.gameObject);
		// The same listener added twice still gets one OnDamaged per hit, as the single record
		// below shows.
		charlie.AddListener(recorder.gameObject);
		Shootable hips = charlie.GetComponentInChildren<Shootable>();

		// Default shot parameters take 1 of the 2 hit points, and the hit part is the shot
		// object's name.
		hips.Shot(new Shootable.OnShotParameters());
		Assert.Equal(1f, charlie.hitPoints);
		Assert.Single(recorder.damaged);
		Assert.Equal("Hips", charlie.lastHit.hitPart);
		Assert.False(charlie.lastHit.death);
		Assert.Equal(0, recorder.kills);

		Shootable.OnShotParameters shotgun = new Shootable.OnShotParameters();
		shotgun.weaponType = PlayerGun.WeaponType.Shotgun;
		// Shotgun on the shooting side becomes Spray on the Health side, and this second point
		// kills.
		hips.Shot(shotgun);
		Assert.True(charlie.lastHit.death);
		Assert.Equal(Shooter.WeaponType.Spray, charlie.lastHit.weaponType);
		Assert.Equal(1, recorder.kills);
		Assert.Equal("1", bodies.hudElement.text);
		Assert.Equal(LayerMask.NameToLayer("NoPlayerCollision"), hips.gameObject.layer);
		Assert.Equal(2, combo.ComboCount);
		// Two hits make a combo of 2, shown as 2.
		Assert.Equal("2", combo.comboCounter.hudElement.text);

		// The dead take no more damage and die once.
		charlie.Damage(new Health.OnDamagedParameters());
		// Still two records: the third Damage, on a dead charlie, reached no listener.
		Assert.Equal(2, recorder.damaged.Count);
		Assert.Equal(1, recorder.kills);

		// Each hit added half a second to the one-second time out.
		Engine.Run(1.9f);
		Assert.Equal(2, combo.ComboCount);
		Engine.Run(0.2f);
		// 1 + 2 × 0.5 = 2 seconds: at 1.9 seconds the combo still holds, and by 2.1 it has reset.
		Assert.Equal(0, combo.ComboCount);

		charlie.RemoveListener(recorder.gameObject);
		// OnKilled called again after the listener is removed sends it nothing, so kills stays 1.
		charlie.OnKilled();
		Assert.Equal(1, recorder.kills);
	}

	[Fact]
	public void TankKilledByASniperInstantKillIsAwardedCountedAndExplodes()
	{
		Engine.Reset();
		StatCounter bodies = Level();
		InGameAchievementControl control = Achievements("RESKIN_Normal_BigBoomBoom");
		GameObject prefab = Engine.Prefab("Tank");
		prefab.AddComponent<Rigidbody>();
		prefab.AddComponent<Health>().maxHitPoints = 50f;
		prefab.AddComponent<CharlieTankDeath>().explosionEffect = Engine.Prefab("Boom");
		Health tank = Live(prefab, "Tank").GetComponent<Health>();
		// The pedometer kill count is static and carries over between tests, so only its rise is
		// checked.
		int kills = PedometerAcheivements.kills;

		Health.OnDamagedParameters hit = new Health.OnDamagedParameters();
		hit.damage = 1000f;
		hit.inputValue = 1000;
		hit.weaponType = Shooter.WeaponType.Sniper;
		// 1000 damage against 50 hit points kills in one sniper hit; the test expects the
		// achievement, one body, one more pedometer kill and one explosion.
		tank.Damage(hit);

		Assert.True(control.GetAchievement("RESKIN_Normal_BigBoomBoom").complete);
		Assert.Equal(1, bodies.Count);
		Assert.Equal(kills + 1, PedometerAcheivements.kills);
		Assert.Equal(1, Count("Boom(Clone)"));
	}

	[Fact]
	public void CharliesKilledInOneFrameSpawnTheBestAwardOfTheFrame()
	{
		Engine.Reset();
		Level();
		GameObject overKill = Award("OverKill", 10);
		GameObject multiKill = Award("MultiKill", 50);
		GameObject prefab = CharliePrefab("Charlie", Vector3.zero, 1f);
		Child(prefab, "Rigidbody");
		CharlieAwards awards = prefab.AddComponent<CharlieAwards>();
		awards.overKillAward = overKill;
		// All three multi-kill slots hold the same prefab, so the count by name below does not
		// depend on which slot is chosen.
		awards.multiKillMessages = new GameObject[] { multiKill, multiKill, multiKill };
		awards.powerKillMessages = new GameObject[] { Award("PowerKill", 100) };
		awards.chainKillMessages = new GameObject[] { overKill, overKill };
		Health first = Live(prefab, "First").GetComponent<Health>();
		Health second = Live(prefab, "Second").GetComponent<Health>();
		// A few frames pass so the copies have started before they die.
		Engine.Run(0.3f);

		// Killed out of creation order in the same frame, the two give one MultiKill and one
		// OverKill, not one of each per charlie.
		second.OnKilled();
		first.OnKilled();
		// A frame must pass before the frame's kills are judged and their award spawned.
		Engine.Step(0.1f);
		Assert.Equal(1, Count("MultiKill(Clone)"));
		Assert.Equal(1, Count("OverKill(Clone)"));

		// Three shotgun kills at the hips in one frame give the power kill, though the last one killed, which
		// owns the frame's kills, comes after the others in LateUpdate.
		Shootable.OnShotParameters shotgun = new Shootable.OnShotParameters();
		shotgun.weaponType = PlayerGun.WeaponType.Shotgun;
		Health[] charlies = { Live(prefab, "Third").GetComponent<Health>(), Live(prefab, "Fourth").GetComponent<Health>(), Live(prefab, "Fifth").GetComponent<Health>() };
		// Stepped before the shots so the new copies are running when they die.
		Engine.Step(0.1f);
		foreach(Health charlie in charlies)
		{
			charlie.GetComponentInChildren<Shootable>().Shot(shotgun);
		}
		Engine.Step(0.1f);
		Assert.Equal(1, Count("PowerKill(Clone)"));
	}

	[Fact]
	public void ChickenKilledTwiceInAFrameSpawnsItsChainKillAward()
	{
		Engine.Reset();
		PinataGame pinata = new GameObject("Pinata").AddComponent<PinataGame>();
		GameObject prefab = Engine.Prefab("Chicken");
		Child(prefab, "root");
		prefab.AddComponent<Health>();
		ChickenAwards awards = prefab.AddComponent<ChickenAwards>();
		awards.overKillAward = Award("ChickenOverKill", 10);
		awards.chainKillMessages = new GameObject[] { Award("ChickenChain", 30) };
		awards.multiKillMessages = new GameObject[0];
		awards.chainKillTimeOut = 1f;
		GameObject chicken = Live(prefab, "Chicken");
		Engine.Run(0.3f);

		// The first kill gives the over-kill award; the next two, in one frame, give the chain
		// award.
		chicken.SendMessage("OnKill", false);
		Engine.Step(0.1f);
		Assert.Equal(1, Count("ChickenOverKill(Clone)"));

		chicken.SendMessage("OnKill", false);
		chicken.SendMessage("OnKill", false);
		Engine.Step(0.1f);
		Assert.Equal(1, Count("ChickenChain(Clone)"));
		// The pinata game counts all three kill messages.
		Assert.Equal(3, pinata.kills);
	}

	[Fact]
	public void MultiHitCalloutSpawnsAtEachThresholdUntilThePlayerIsHurt()
	{
		Engine.Reset();
		MultiHitCallout callout = new GameObject("Player").AddComponent<MultiHitCallout>();
		callout.spawnLocation = new GameObject("CalloutSpawn").transform;
		MultiHitCallout.MultiHitAwardMessage two = new MultiHitCallout.MultiHitAwardMessage();
		two.hitThreshold = 2;
		two.awardMessage = Engine.Prefab("TwoHits");
		MultiHitCallout.MultiHitAwardMessage three = new MultiHitCallout.MultiHitAwardMessage();
		three.hitThreshold = 3;
		three.awardMessage = Engine.Prefab("ThreeHits");
		callout.awardMessages = new MultiHitCallout.MultiHitAwardMessage[] { two, three };
		Engine.Step(0.1f);
		// startCounting is still false, so this kill counts for nothing.
		callout.SendMessage("OnKill", false);
		Assert.Equal(0, Count("TwoHits(Clone)"));

		callout.startCounting = true;
		callout.SendMessage("OnKill", false);
		callout.SendMessage("OnKill", false);
		// Two counted kills reach threshold 2.
		Assert.Equal(1, Count("TwoHits(Clone)"));
		callout.SendMessage("OnKill", false);
		// The third kill reaches threshold 3: the two-hit callout is gone and the three-hit one is
		// shown.
		Assert.Equal(0, Count("TwoHits(Clone)"));
		Assert.Equal(1, Count("ThreeHits(Clone)"));

		// Any damage to the player clears the shown callout.
		callout.SendMessage("OnDamaged", new Health.OnDamagedParameters());
		Assert.Equal(0, Count("ThreeHits(Clone)"));
	}

	[Fact]
	public void BarrelsAndBombsSpawnTheirAwardsAndSendTheirAccolades()
	{
		Engine.Reset();
		Skinning skinning = new GameObject("Skinning").AddComponent<Skinning>();
		// Skinning's prefabs are taken by position: BonusBulletsMessage is third here and in the
		// bonus bullet test.
		skinning.prefabs = new GameObject[] { Engine.Prefab("BarrelAward"), Engine.Prefab("BarrelReward"), Engine.Prefab("BonusBulletsMessage") };
		GameObject barrelPrefab = Engine.Prefab("Barrel");
		barrelPrefab.AddComponent<Rigidbody>();
		barrelPrefab.AddComponent<Health>().maxHitPoints = 3f;
		barrelPrefab.AddComponent<BarrelAwards>().chainReaction = Engine.Prefab("ChainReaction");
		Health barrel = Live(barrelPrefab, "Barrel").GetComponent<Health>();
		// The barrel listens to its own Health, so scripts on its object get that Health's
		// messages.
		barrel.AddListener(barrel.gameObject);
		// Accolade tallies are static; only the rise from here is checked.
		int explosions = Accolade.awarded[(int)Accolade.AccoladeIndex.ExplosionAward];

		Health.OnDamagedParameters shot = new Health.OnDamagedParameters();
		shot.damage = 1f;
		shot.shotType = Shootable.ShotType.BarrelAward;
		// 1 damage of 3: a BarrelAward shot spawns its award and no chain reaction; a
		// BarrelDynamic shot then spawns the reward and the chain reaction, each shot adding one
		// explosion accolade, 2 in all.
		barrel.Damage(shot);
		Assert.Equal(1, Count("BarrelAward(Clone)"));
		Assert.Equal(0, Count("ChainReaction(Clone)"));
		shot.shotType = Shootable.ShotType.BarrelDynamic;
		barrel.Damage(shot);
		Assert.Equal(1, Count("BarrelReward(Clone)"));
		Assert.Equal(1, Count("ChainReaction(Clone)"));
		Assert.Equal(explosions + 2, Accolade.awarded[(int)Accolade.AccoladeIndex.ExplosionAward]);

		GameObject bombPrefab = Engine.Prefab("Bomb");
		bombPrefab.AddComponent<Rigidbody>();
		bombPrefab.AddComponent<BoxCollider>();
		bombPrefab.AddComponent<Health>().maxHitPoints = 2f;
		bombPrefab.AddComponent<PathNodeManager>();
		bombPrefab.AddComponent<Bomb>().explosionEffect = Engine.Prefab("Implosion");
		GameObject bomb = Live(bombPrefab, "Bomb");
		HitRecorder recorder = bomb.AddComponent<HitRecorder>();
		bomb.GetComponent<Health>().AddListener(bomb);
		int bonks = Accolade.awarded[(int)Accolade.AccoladeIndex.BonkedAward];

		bomb.SendMessage("Explode", Vector3.zero);
		// Exploding twice blows up once: one implosion, one kill, one bonk accolade.
		bomb.SendMessage("Explode", Vector3.zero);
		Assert.Equal(1, Count("Implosion(Clone)"));
		Assert.Equal(1, recorder.kills);
		Assert.False(bomb.GetComponent<Health>().Alive);
		Assert.Equal(bonks + 1, Accolade.awarded[(int)Accolade.AccoladeIndex.BonkedAward]);
	}

	[Fact]
	public void CharlieKillAndHatShotAwardTheirAchievements()
	{
		Engine.Reset();
		Spawner();
		Level();
		// Four achievements; the tactical nuke one is expected complete after the first frame,
		// before anything is shot.
		InGameAchievementControl control = Achievements("RESKIN_Normal_LiftedNoble", "Sniped", "HatsOff", "RESKIN_Normal_TacticalNuke");
		GameObject hero = new GameObject("Hero");
		hero.AddComponent<HeroTime>();
		hero.AddComponent<PlayerArmourController>().armour = 1;
		hero.AddComponent<PlayerMovement>();
		Counter("HatCounter");
		GameObject prefab = CharliePrefab("Charlie", new Vector3(0f, 0f, 5f), 1f);
		prefab.AddComponent<Charlie>();
		prefab.AddComponent<CharlieKillAchievements>().spacificCharlieAchievementID = "Sniped";
		GameObject hatNode = Child(prefab, "Hat");
		hatNode.AddComponent<Rigidbody>();
		CharlieHatShot hatShot = hatNode.AddComponent<CharlieHatShot>();
		hatShot.charlieRoot = prefab.transform;
		hatShot.hatShotAwardMessage = Engine.Prefab("HatShotAward");
		CharlieHatActivator activator = prefab.AddComponent<CharlieHatActivator>();
		activator.hatNode = hatNode;
		activator.notRemovedOnKilLAchievementID = "HatsOff";
		GameObject charlie = Live(prefab, "Charlie");
		Engine.Step(0.1f);
		Assert.True(control.GetAchievement("RESKIN_Normal_TacticalNuke").complete);

		// The hat shot gives the lifted-noble achievement and one HatShotAward.
		charlie.GetComponentInChildren<CharlieHatShot>().Shot(new Shootable.OnShotParameters());
		Assert.True(control.GetAchievement("RESKIN_Normal_LiftedNoble").complete);
		Assert.Equal(1, Count("HatShotAward(Clone)"));

		// The hat comes off; the charlie is then killed without it.
		charlie.GetComponent<CharlieHatActivator>().ActivateHat();
		// Taking the hat off alone does not complete HatsOff; the kill that follows, without the
		// hat, completes it along with Sniped.
		Assert.False(control.GetAchievement("HatsOff").complete);
		Health.OnDamagedParameters hit = new Health.OnDamagedParameters();
		hit.damage = 1f;
		charlie.GetComponent<Health>().Damage(hit);
		Assert.True(control.GetAchievement("Sniped").complete);
		Assert.True(control.GetAchievement("HatsOff").complete);
	}

	[Fact]
	public void CharlieBulletAimsDeflectsWhenShotExplodesOnThePlayerAndTimesOut()
	{
		Engine.Reset();
		Level();
		new GameObject("Sounds").AddComponent<AudioSource>().gameObject.AddComponent<SoundEffectManager>();
		GameObject prefab = Engine.Prefab("Bullet");
		Rigidbody body = prefab.AddComponent<Rigidbody>();
		prefab.AddComponent<BoxCollider>();
		Shootable bulletShootable = prefab.AddComponent<Shootable>();
		bulletShootable.countInCombo = false;
		bulletShootable.countTowardsAccuracy = false;
		CharlieBullet bulletScript = prefab.AddComponent<CharlieBullet>();
		bulletScript.speed = 10f;
		bulletScript.lifeTime = 2f;
		bulletScript.rigidbodyNode = body;
		bulletScript.collisionEffect = Engine.Prefab("Spark");
		bulletScript.effectSpawn = prefab.transform;
		// A mask of the single Player layer; the player object below is put on that layer.
		bulletScript.bulletDeflectionLayer = 1 << LayerMask.NameToLayer("Player");
		bulletScript.animationNode = prefab.AddComponent<Animation>();
		bulletScript.animationNode.clip = bulletScript.flightPathAnimation = Clip("Path", 0.5f);
		CharlieBullet bullet = Live(prefab, "Bullet").GetComponent<CharlieBullet>();

		// The flight path plays over the one second the bullet takes to the target.
		bullet.ShootAt(new Vector3(10f, 0f, 0f), Vector3.zero, null);
		// Aimed from the origin at (10, 0, 0), the bullet faces +x.
		Assert.True(Vector3.Distance(Vector3.right, bullet.transform.forward) < 0.01f);
		// 10 units at speed 10 take 1 second, so the 0.5 second path clip plays at speed 0.5.
		Assert.Equal(0.5f, bullet.animationNode["Path"].speed, 3);

		Engine.Step(0.1f);
		// A static tally; only its rise is checked below.
		int deflects = PedometerAcheivements.successfulDeflects;
		// The player's shot, fired as the gun's shell under the hero, turns the bullet the shell's way.
		PlayerShooting shooting = Hero();
		Shootable shell = Child<Shootable>(shooting.gameObject, "Shell");
		// Turned 180 degrees about y, the shell faces -z, the way the deflected bullet must turn.
		shell.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		// A ray from 5 behind the bullet along +z, long enough at 10 to reach its box.
		Ray ray = new Ray(bullet.transform.position - Vector3.forward * 5f, Vector3.forward);
		RaycastHit hit;
		Assert.True(Physics.Raycast(ray, out hit, 10f, -1));
		bool accurate;
		shooting.ShootInstantRay(hit, ray, shell, 1, null, 1f, 0f, PlayerGun.WeaponType.Generic, ray.origin, null, Vector3.zero, 0f, false, false, false, out accurate);
		// A second shot at the same bullet adds no second deflect: the tally rises by one.
		shooting.ShootInstantRay(hit, ray, shell, 2, null, 1f, 0f, PlayerGun.WeaponType.Generic, ray.origin, null, Vector3.zero, 0f, false, false, false, out accurate);
		Assert.Equal(LayerMask.NameToLayer("PlayerBullet"), bullet.gameObject.layer);
		Assert.True(Vector3.Distance(new Vector3(0f, 0f, -1f), bullet.transform.forward) < 0.01f);
		Assert.Equal(deflects + 1, PedometerAcheivements.successfulDeflects);

		GameObject player = new GameObject("HealthCube");
		// Tagged and layered as the player, so the other bullet's collision counts as a hit on the
		// player.
		player.tag = "Player";
		player.layer = LayerMask.NameToLayer("Player");
		Collision collision = new Collision();
		collision.collider = player.AddComponent<BoxCollider>();
		GameObject other = Live(prefab, "Other");
		other.SendMessage("OnCollisionEnter", collision);
		Assert.Equal(1, Count("Spark(Clone)"));
		Engine.Step(0.1f);
		// A destroyed object compares equal to null after the frame that destroyed it.
		Assert.True(other == null);

		Engine.Run(1.5f);
		// The life time is 2 seconds: about 1.7 have passed here (0.1 + 0.1 + 1.5), and 2.2 after
		// the next run.
		Assert.False(bullet == null);
		Engine.Run(0.5f);
		Assert.True(bullet == null);
	}

	[Fact]
	public void BallisticLaunchesAndAThrownGrenadeDetonatesOnItsFirstHit()
	{
		Engine.Reset();
		Level();
		PlayerShooting shooting = Hero();
		GameObject shell = Engine.Prefab("Grenade");
		shell.AddComponent<Rigidbody>();
		shell.AddComponent<BoxCollider>();
		shell.AddComponent<Shootable>();
		shell.AddComponent<Ballistic>().speed = 20f;

		Ballistic rocket = Live(shell, "Rocket").GetComponent<Ballistic>();
		rocket.Launch(new Vector3(0f, 0f, 40f), null, 3, PlayerGun.WeaponType.Generic, shooting, 0f, false, false);
		// Velocity is the speed of 20 along the direction to the target at z 40.
		Assert.Equal(new Vector3(0f, 0f, 20f), rocket.rigidbody.velocity);
		// Launched shells fly as triggers and keep the spray id 3 passed in.
		Assert.True(rocket.collider.isTrigger);
		Assert.Equal(3, rocket.sprayId);

		PlayerAnimation playerAnimation = shooting.playerAnimation;
		playerAnimation.grenadeReturnAnimation = Clip("Return", 0.2f);
		foreach(AnimationClip clip in new AnimationClip[] { Clip("Prep"), Clip("Throw"), playerAnimation.grenadeReturnAnimation })
		{
			playerAnimation.animation.AddClip(clip, clip.name);
		}
		GameObject armPrefab = Engine.Prefab("Arm");
		Child(armPrefab, "Release");
		PlayersGrenade grenadeScript = armPrefab.AddComponent<PlayersGrenade>();
		grenadeScript.grenadeReleaseNodeName = "Release";
		grenadeScript.playerAnimation = playerAnimation;
		grenadeScript.cam = GameObject.Find("player_camera").camera;
		grenadeScript.maxDistance = 20;
		BallisticShellParameters grenade = new BallisticShellParameters();
		grenade.shell = shell;
		grenade.bulletRoot = new GameObject("GrenadeRoot");
		grenade.throwPrepAnimation = Blinking("PrepAnimation");
		grenade.throwPrepAnimation.clip = Clip("Prep");
		grenade.throwAnimation = Blinking("ThrowAnimation");
		grenade.throwAnimation.clip = Clip("Throw");
		grenade.grenadeReleaseEffect = Engine.Prefab("ReleaseEffect");
		grenade.grenadeDetonateEffect = Engine.Prefab("Blast");
		grenade.force = 10f;
		grenade.up = 5f;
		grenadeScript.grenade = grenade;
		GameObject arm = Live(armPrefab, "Arm");

		arm.SendMessage("CalculateNadeTarget", new Vector3(512f, 384f, 0f));
		arm.SendMessage("ThrowGrenade");
		// 0.4 seconds in, the throw is under way; by 0.7 the grenade has left the hand into
		// DynamicBin, flies upwards, and the flag is down again.
		Engine.Run(0.4f);
		Assert.True(playerAnimation.grenadeThrown);
		Engine.Run(0.3f);
		Transform thrown = GameObject.Find("DynamicBin").transform.Find("Grenade(Clone)");
		Assert.NotNull(thrown);
		Assert.True(thrown.GetComponent<Shootable>().isGrenade);
		// The grenade's bulletRoot is moved under the thrown copy.
		Assert.Same(thrown, grenade.bulletRoot.transform.parent);
		Assert.Equal(1, Count("ReleaseEffect(Clone)"));
		Assert.True(thrown.rigidbody.velocity.y > 0f);
		Assert.False(playerAnimation.grenadeThrown);

		GameObject targetPrefab = CharliePrefab("Target", thrown.position, 3f);
		targetPrefab.transform.Find("Hips").gameObject.layer = Layers.BulletCollisionLayer;
		// Its hit box stays in the bullet layer once dead, as a corpse's can.
		targetPrefab.GetComponent<CharlieDeath>().layerChangeObjects = new GameObject[0];
		Health target = Live(targetPrefab, "Target").GetComponent<Health>();
		HitRecorder recorder = new GameObject("Recorder").AddComponent<HitRecorder>();
		target.AddListener(recorder.gameObject);
		Collision collision = new Collision();
		collision.contacts = new ContactPoint[] { new ContactPoint() };
		thrown.SendMessage("OnCollisionEnter", collision);
		// A second collision sets off nothing more: one Blast, one kill.
		thrown.SendMessage("OnCollisionEnter", collision);
		Assert.Equal(1, Count("Blast(Clone)"));
		Assert.False(target.Alive);
		Assert.Equal(1, recorder.kills);

		// A second grenade over the corpse does not kill it again.
		thrown.name = "FirstGrenade";
		arm.SendMessage("ThrowGrenade");
		Engine.Run(0.7f);
		thrown = GameObject.Find("DynamicBin").transform.Find("Grenade(Clone)");
		thrown.position = target.transform.position;
		// Placed on the corpse, the grenade goes off (2 blasts in all), but kills stays at 1.
		thrown.SendMessage("OnCollisionEnter", collision);
		Assert.Equal(2, Count("Blast(Clone)"));
		Assert.Equal(1, recorder.kills);

		// A shell fired at once is cleaned up when its flight is over.
		BallisticShellParameters launcher = new BallisticShellParameters();
		launcher.shell = Engine.Prefab("Shell");
		launcher.shell.AddComponent<BallisticProjectile>().flightTime = 0.5f;
		launcher.FireShellInstant(Vector3.zero, new GameObject("Launcher").transform, null);
		// Past the 0.5 second flight; BallisticShellParameters is made with new and sits on no
		// object, so its Update is called by hand, and one more frame lets the destroy take
		// effect.
		Engine.Run(0.6f);
		launcher.Update();
		Engine.Step(0.1f);
		Assert.Equal(0, Count("Shell(Clone)"));
	}

	[Fact]
	public void AirStrikeDropsItsCharliesFromTheHudButton()
	{
		Engine.Reset();
		Spawner();
		GameSettings.airStrikes = 1;
		new GameObject("Hero").transform.position = new Vector3(5f, 0f, 0f);
		GameObject bomber = Engine.Prefab("Bomber");
		bomber.AddComponent<MeshFilter>();
		bomber.AddComponent<Animation>().clip = Clip("Born", 0.5f);
		bomber.AddComponent<CharlieController>().animatingObject = bomber.AddComponent<AnimatingObject>();
		// The strike with its HUD button under it, as a level holds them: the strike wakes before its button.
		GameObject strikePrefab = Engine.Prefab("AirStrike");
		AirStrike strike = strikePrefab.AddComponent<AirStrike>();
		strike.hudButton = Child<ConsumableItemHUDButton>(strikePrefab, "AirStrikeButton");
		strike.bombPrefab = bomber;
		ConsumableItemHUDButton button = Live(strikePrefab, "AirStrike").GetComponentInChildren<ConsumableItemHUDButton>();
		Engine.Step(0.1f);
		int born;
		// Challenge values are static; TryGetValue leaves 0 when none is recorded yet.
		GameStatsManager.challengeValues.TryGetValue(ChallengeType.AirStrike, out born);

		button.Pressed();
		// One air strike drops three charlies; the second press adds none.
		button.Pressed();
		Object[] charlies = Object.FindObjectsOfType(typeof(CharlieController));
		Assert.Equal(3, charlies.Length);
		// The first dropped charlie starts 55 above the hero at (5, 0, 0).
		Assert.Equal(new Vector3(5f, 55f, 0f), ((CharlieController)charlies[0]).transform.position);
		Engine.Run(1f);
		// A second of frames later, all three are counted in the air-strike challenge.
		Assert.Equal(born + 3, GameStatsManager.challengeValues[ChallengeType.AirStrike]);

		// Without air strikes the button does nothing.
		GameSettings.airStrikes = 0;
		Live(strikePrefab, "NoAirStrike").GetComponentInChildren<ConsumableItemHUDButton>().Pressed();
		Assert.Equal(3, Object.FindObjectsOfType(typeof(CharlieController)).Length);
	}

	[Fact]
	public void BonusBulletsRunForTheirDurationFromTheHudButton()
	{
		Engine.Reset();
		Spawner();
		Level();
		Skinning skinning = new GameObject("Skinning").AddComponent<Skinning>();
		// Only the third prefab is used here.
		skinning.prefabs = new GameObject[] { null, null, Engine.Prefab("BonusBulletsMessage") };
		Main main = new GameObject("Main").AddComponent<Main>();
		main.ItemFactory = new InventoryManager();
		InventoryManager.ItemData duration = new InventoryManager.ItemData();
		duration.propertyNames = new string[] { "Duration" };
		duration.propertyValues = new float[] { 2f };
		// One item with a Duration of 2 seconds, the time the bonus bullets are expected to run.
		main.ItemFactory.items = new InventoryManager.ItemData[] { duration };
		PlayerShooting shooting = Hero();
		GameObject buttonObject = new GameObject("BonusButton");
		ConsumableItemHUDButton button = buttonObject.AddComponent<ConsumableItemHUDButton>();
		button.timerDisplay = buttonObject.AddComponent<TextMesh>();
		BonusBullets bonus = buttonObject.AddComponent<BonusBullets>();
		bonus.playerPowerUpEffect = Engine.Prefab("PowerUp");
		Engine.Step(0.1f);

		button.Pressed();
		Assert.True(shooting.IsBonusBulletsOn());
		Assert.True(shooting.pcCrosshair.animation.IsPlaying("Blink2"));
		Assert.Equal(1, Count("BonusBulletsMessage(Clone)"));
		// The power-up effect is parented to the hero.
		Assert.Same(shooting.transform, GameObject.Find("PowerUp(Clone)").transform.parent);
		Engine.Run(1.2f);
		Assert.True(shooting.IsBonusBulletsOn());
		// 1.2 of the 2 seconds spent leaves 0.8, shown as 1.
		Assert.Equal("1", button.timerDisplay.text);
		Engine.Run(0.9f);
		// After 2.1 seconds the bonus is over and the crosshair stops blinking.
		Assert.False(shooting.IsBonusBulletsOn());
		Assert.False(shooting.pcCrosshair.animation.isPlaying);

		// Hero time ends the same way, and bonus bullets start again after it.
		shooting.ActivateHeroTime();
		shooting.DeactivateHeroTime();
		Assert.False(shooting.IsBonusBulletsOn());
		button.Pressed();
		// Pressing again starts the blink anew.
		Assert.True(shooting.pcCrosshair.animation.IsPlaying("Blink2"));
	}

	[Fact]
	public void RoboInvincibilityMovesIntoTheDynamicBinAfterPostLoad()
	{
		Engine.Reset();
		GameObject bin = new GameObject("DynamicBin");
		GameObject spawnerPrefab = Engine.Prefab("UISpawner");
		spawnerPrefab.AddComponent<UISpawner>().spawnScene = true;
		Live(spawnerPrefab, "UISpawner");
		// One frame lets the spawner finish its post-load pass before the robo exists.
		Engine.Step(0.1f);
		RoboInvicibility robo = new GameObject("Robo").AddComponent<RoboInvicibility>();
		// Made after that pass, the robo is moved into the bin as soon as it wakes.
		Assert.Same(bin.transform, robo.transform.parent);
	}
}
