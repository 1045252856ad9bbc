/*
 * Tests for the settings and audio behaviours. Each test builds the objects it needs in code,
 * drives them with Engine.Step or Engine.Run and SendMessage, and then checks Unity's shared
 * static state: PlayerPrefs, AudioListener, Time.timeScale, QualitySettings and Screen. Because
 * that state outlives any single test, every test calls Engine.Reset before doing anything else.
 * Components are usually added to an object made by Inactive and the object is switched on
 * afterwards. That way their public fields are already set when Unity runs Awake and OnEnable.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class SettingsTests
{
	// The audio system as a scene holds it: the music controller with its track source.
	static MusicController Music(float volume)
	{
		GameObject prefab = Engine.Prefab("_AudioSystem");
		prefab.tag = "MusicController";
		MusicController template = prefab.AddComponent<MusicController>();
		template.musicSource = Child<AudioSource>(prefab, "Track");
		template.musicSource.volume = volume;
		// An empty array rather than null, so the controller always has a list of clips to check.
		template.ignoreActivatedClips = new AudioClip[0];
		template.fadeOutLength = 1f;
		return (MusicController)Object.Instantiate(template);
	}

	static UIToggle Toggle(string name)
	{
		return new GameObject(name).AddComponent<UIToggle>();
	}

	[Fact]
	public void SoundSettingsReachListenerAndMusicAndTogglesFlipAndSaveThem()
	{
		Engine.Reset();
		// Saved before the settings object wakes, so the test can check that the stored values are
		// loaded: a listener volume of 0.8 and the music muted.
		PlayerPrefs.SetFloat("MasterVolume", 0.8f);
		PlayerPrefs.SetInt(GameSettings.MusicMuteKey, 1);
		MusicController music = Music(1f);
		GameObject settings = Inactive("SoundSettings");
		settings.AddComponent<AudioVolumeControl>().musicSourceTag = "MusicController";
		SetVolumeTogglesState toggles = settings.AddComponent<SetVolumeTogglesState>();
		toggles.musicMuteToggles = new[] { Toggle("Music") };
		toggles.soundMuteToggles = new[] { Toggle("Sound") };
		// Activated only after the tag and both toggle arrays are set; Awake and OnEnable do not
		// run on an inactive object.
		settings.SetActive(true);
		Engine.Step(0.1f);

		Assert.Equal(0.8f, AudioListener.volume);
		Assert.True(music.MusicAudioSource.mute);
		Assert.True(toggles.musicMuteToggles[0].isOn);
		Assert.False(toggles.soundMuteToggles[0].isOn);

		// Each toggle flips its flag and saves it. Music goes from muted (1) to unmuted (0). All
		// sound goes from 0 to 1, which drops the listener to 0.
		settings.SendMessage("ToggleMusicMute");
		settings.SendMessage("ToggleAllSoundMute");
		Assert.False(music.MusicAudioSource.mute);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt(GameSettings.MusicMuteKey));
		Assert.Equal(1, PlayerPrefs.GetInt(GameSettings.SoundMuteKey));

		// A second toggle restores the listener to the stored 0.8 rather than to 1.
		settings.SendMessage("ToggleAllSoundMute");
		Assert.Equal(0.8f, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt(GameSettings.SoundMuteKey));
	}

	[Fact]
	public void QualityLevelIsSavedAndLoadedAndSwitchesScriptsAndRenderersByThreshold()
	{
		Engine.Reset();
		GameObject control = new GameObject("QualitySettings");
		control.AddComponent<QualitySettignsControl>();
		GameObject effects = Inactive("Effects");
		QualitySettingActivator activator = effects.AddComponent<QualitySettingActivator>();
		QualitySettingActivator.ScriptQuality script = new QualitySettingActivator.ScriptQuality();
		script.script = new GameObject("Bloom").AddComponent<LightingOptionsMenu>();
		// Both entries use threshold 2, so level 1 is below it and level 2 meets it.
		script.qualityThreshold = 2;
		QualitySettingActivator.RendererQuality renderer = new QualitySettingActivator.RendererQuality();
		renderer.renderer = new GameObject("Smoke").AddComponent<LightingOptionsMenu>();
		renderer.qualityThreshold = 2;
		activator.scriptQualitySettings = new[] { script };
		activator.rendererQualitySettings = new[] { renderer };
		effects.SetActive(true);
		Engine.Step(0.1f);
		// Level 3 is the expected starting level, which is at or above the threshold.
		Assert.Equal(3, QualitySettings.GetQualityLevel());

		// Below the threshold, the script is disabled and the renderer's object moves to the
		// "Disabled" layer. The level is also saved under "QualityLevel".
		control.SendMessage("SetQuality", 1);
		Engine.Step(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("QualityLevel"));
		Assert.False(script.script.enabled);
		Assert.Equal(LayerMask.NameToLayer("Disabled"), renderer.renderer.gameObject.layer);

		// Level 5 is set directly. A control created later, as in a new scene, should load the
		// saved 1 and override it.
		QualitySettings.SetQualityLevel(5);
		new GameObject("QualitySettingsNextScene").AddComponent<QualitySettignsControl>();
		Engine.Step(0.1f);
		Assert.Equal(1, QualitySettings.GetQualityLevel());

		// Level 2 meets the threshold, so the script is enabled again and the renderer returns to
		// Layers.VfxEnderer.
		control.SendMessage("SetQuality", 2);
		Engine.Step(0.1f);
		Assert.True(script.script.enabled);
		Assert.Equal(Layers.VfxEnderer, renderer.renderer.gameObject.layer);
	}

	[Fact]
	public void LightFollowsQualityChangesAndResolutionIsHeldAtTheChosenSize()
	{
		Engine.Reset();
		GameObject menu = new GameObject("Options");
		menu.AddComponent<LightingOptionsMenu>().lightsAreOff = true;
		GameObject lamp = Child(menu, "Lamp");
		Light light = lamp.AddComponent<Light>();
		// Starts disabled, so the first step has to switch it on at the default level, even though
		// lightsAreOff is set.
		light.enabled = false;
		lamp.AddComponent<LightQualitySettingsSwitch>();
		Engine.Step(0.1f);
		Assert.True(light.enabled);
		// At the lowest level the lights-off option holds.
		QualitySettings.SetQualityLevel(0);
		Engine.Step(0.1f);
		Assert.False(light.enabled);

		GameObject resolution = Inactive("Resolution");
		AndroidResolutionControl control = resolution.AddComponent<AndroidResolutionControl>();
		// An empty array so the control has no menus to prompt.
		control.proptMenus = new UIMenu[0];
		resolution.SetActive(true);
		control.SetHighRes();
		// Forces a different size after SetHighRes; the next step checks that the control puts
		// back the chosen 1280x720.
		Screen.SetResolution(800, 600, true);
		Engine.Step(0.1f);
		Assert.Equal(1280, Screen.width);
		Assert.Equal(720, Screen.height);

		resolution.SendMessage("ToggleResolution");
		Assert.Equal(854, Screen.width);
		// With the saved setting "High", the static call restores width 1280 without going through
		// an instance.
		PlayerPrefs.SetString("Resolution", "High");
		AndroidResolutionControl.SetResolutionToCurrentSetting(true);
		Assert.Equal(1280, Screen.width);
	}

	[Fact]
	public void PauseStopsTimeAndSoundAndUnpauseRestoresThem()
	{
		Engine.Reset();
		PauseGameControl pause = new GameObject("Persist").AddComponent<PauseGameControl>();

		// Pause(paused, second flag): with the second flag true, audio pauses along with time.
		pause.Pause(true, true);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(AudioListener.pause);
		pause.Pause(false, true);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause);

		// The flag is read during the Pause call, so it is cleared again right away. It is static
		// and would otherwise leak into later code. While a timebomb runs, pausing slows time to
		// 0.5 instead of stopping it.
		GameSettings.timebombInProgress = true;
		pause.Pause(true, false);
		GameSettings.timebombInProgress = false;
		Assert.Equal(0.5f, Time.timeScale);
		Assert.False(AudioListener.pause);

		// Replaces the paused time scale; the next pause uses 0.25.
		pause.SetTimeScaleWhenPaused(0.25f);
		pause.Pause(true, false);
		Assert.Equal(0.25f, Time.timeScale);
	}

	[Fact]
	public void DramaticDeathSlowsTimeOverItsBlendTimeAndPitchFollowsTheTimeScale()
	{
		Engine.Reset();
		GameObject persist = new GameObject("Persist");
		persist.tag = "Persist";
		PauseGameControl pause = persist.AddComponent<PauseGameControl>();
		GameObject engine = Inactive("Engine");
		engine.AddComponent<AudioSource>().pitch = 1.5f;
		engine.AddComponent<ChangePitchWithTimeScale>();
		engine.SetActive(true);
		GameObject camera = new GameObject("player_camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<TempFocus>();
		camera.AddComponent<Animation>();
		camera.AddComponent<SlowTimeController>();
		new GameObject("BodyCounter").AddComponent<StatCounter>().hudElement = new GameObject("Hud").AddComponent<TextMesh>();
		GameObject charlie = Inactive("Charlie");
		Health health = charlie.AddComponent<Health>();
		// One hit point, so the single damage of 1 below kills the character and starts the
		// dramatic death.
		health.maxHitPoints = 1f;
		charlie.AddComponent<CharlieDeath>().dramaticDeath = true;
		charlie.SetActive(true);
		Engine.Step(0.1f);

		Health.OnDamagedParameters hit = new Health.OnDamagedParameters();
		hit.damage = 1f;
		health.Damage(hit);
		Engine.Step(0.1f);
		Engine.Step(0.1f);
		// After two 0.1 s steps the blend is part way through, so the scale is somewhere between
		// 0.3 and 0.9.
		Assert.InRange(Time.timeScale, 0.3f, 0.9f);
		// Paused, the blend waits.
		pause.Pause(true, false);
		Engine.Run(1f, 0.1f);
		// While paused the scale stays at 0, and the pitch stays at its base of 1.5 instead of
		// being scaled to 0.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1.5f, engine.GetComponent<AudioSource>().pitch, 3);
		pause.Pause(false, false);
		Engine.Run(0.5f, 0.1f);
		// The blend resumes and reaches 0.2. Pitch follows the time scale: 1.5 × 0.2 = 0.3. The
		// assert allows 3 decimal places.
		Assert.Equal(0.2f, Time.timeScale, 3);
		Assert.Equal(1.5f * 0.2f, engine.GetComponent<AudioSource>().pitch, 3);
	}

	[Fact]
	public void MusicCueFadesTheMusicOutThenStopsIt()
	{
		Engine.Reset();
		// Starting at 0.8, a 1 s fade halves the volume to 0.4 after 0.5 s. After a further 0.6 s
		// it has reached 0 and the track has stopped.
		MusicController music = Music(0.8f);
		music.MusicAudioSource.Play();
		new GameObject("WorldCompleteCue").AddComponent<MusicCue>();
		Engine.Step(0.1f);

		GameObject.Find("WorldCompleteCue").SendMessage("FadeMusic");
		Engine.Step(0.5f);
		Assert.Equal(0.4f, music.MusicAudioSource.volume, 3);
		Assert.True(music.MusicAudioSource.isPlaying);
		Engine.Step(0.6f);
		Assert.Equal(0f, music.MusicAudioSource.volume);
		Assert.False(music.MusicAudioSource.isPlaying);
	}

	[Fact]
	public void AmbientTrackOfTheLoadedLevelFadesInAndOutsideTheLevelsFadesOut()
	{
		Engine.Reset();
		AudioClip jungle = new AudioClip();
		GameObject levels = Inactive("_PersistantDataManager");
		for (int i = 0; i < 2; i++)
		{
			LevelData levelData = Child<LevelData>(levels, "Level" + i);
			levelData.levelID = "L" + i;
			// Only Level1 has an ambient clip; Level0 has none.
			levelData.ambientSound = i == 1 ? jungle : null;
		}
		PersistantLevelDataManager manager = levels.AddComponent<PersistantLevelDataManager>();
		manager.sceneIndexStart = 2;
		manager.chapterLevelCount = 2;
		manager.levelDataLoadedListeners = new GameObject[0];
		levels.SetActive(true);
		// Keeps the manager alive across the LoadLevel calls below.
		Object.DontDestroyOnLoad(levels);
		MusicController music = Music(1f);
		// A second source on the music object. GetComponent returns this one, because the track
		// source sits on the child "Track".
		music.gameObject.AddComponent<AudioSource>();
		AmbientSoundController ambient = music.gameObject.AddComponent<AmbientSoundController>();
		ambient.fadeSpeed = 1f;

		// Scene 3 minus sceneIndexStart 2 gives level index 1, whose data carries the jungle clip.
		// The clip is assigned and set to loop as soon as the load happens.
		Application.LoadLevel(3);
		AudioSource ambience = music.GetComponent<AudioSource>();
		Assert.Same(jungle, ambience.clip);
		Assert.True(ambience.loop);
		Engine.Step(0.1f);
		Engine.Step(0.5f);
		Assert.True(ambience.isPlaying);
		// At fadeSpeed 1 per second, the volume is expected at 0.5 after the half-second step.
		Assert.Equal(0.5f, ambience.volume, 3);
		Engine.Run(1f);
		Assert.Equal(1f, ambience.volume);

		// Scene 0 is below sceneIndexStart, so it is outside the levels. The volume falls 1 → 0.5
		// → 0 over the next steps, and then the source stops.
		Application.LoadLevel(0);
		Engine.Step(0.5f);
		Assert.Equal(0.5f, ambience.volume, 3);
		Engine.Step(0.5f);
		Engine.Step(0.5f);
		Assert.False(ambience.isPlaying);
	}

	[Fact]
	public void RandomPitchPlaysAndEngineSoundIsHandedToTheTracks()
	{
		Engine.Reset();
		GameObject shot = Inactive("Shot");
		shot.AddComponent<AudioSource>();
		RandomPitch randomPitch = shot.AddComponent<RandomPitch>();
		randomPitch.minPitch = 0.9f;
		randomPitch.maxPitch = 1.1f;
		// Plays with a pitch drawn from the 0.9 to 1.1 range as soon as the object starts.
		randomPitch.playOnStart = true;
		shot.SetActive(true);

		GameObject tank = new GameObject("Tank");
		TracksMotor tracks = Child<TracksMotor>(tank, "Tracks");
		GameObject engineObject = Inactive("EngineSound");
		AudioSource engineSource = engineObject.AddComponent<AudioSource>();
		VehicalEngineSound engineSound = engineObject.AddComponent<VehicalEngineSound>();
		engineSound.audioNode = new GameObject("Node").AddComponent<AudioSource>();
		// The child named "Tracks" is looked up under this transform.
		engineSound.searchTansform = tank.transform;
		engineSound.tracksObjectName = "Tracks";
		engineObject.SetActive(true);
		Engine.Run(0.2f, 0.05f);

		float pitch = shot.GetComponent<AudioSource>().pitch;
		Assert.InRange(pitch, 0.9f, 1.1f);
		Assert.True(shot.GetComponent<AudioSource>().isPlaying);
		Assert.Same(engineSource, tracks.motor);
		Assert.True(engineSource.isPlaying);
		// Once the source has been handed to the tracks motor and started, the sound component
		// removes itself from the object.
		Assert.Null(engineObject.GetComponent<VehicalEngineSound>());

		// Its own source and none assigned: the engine stays where it is; a respawn after a kill turns the sound on.
		GameObject truck = Inactive("Truck");
		truck.transform.position = new Vector3(2, 0, 0);
		AudioSource truckSource = truck.AddComponent<AudioSource>();
		truck.AddComponent<VehicalEngineSound>();
		truck.SetActive(true);
		// Without an audio node assigned, the object keeps its position.
		Assert.Equal(new Vector3(2, 0, 0), truck.transform.position);
		truck.SendMessage("OnKill", true);
		truck.SendMessage("OnSpawn");
		Assert.True(truckSource.enabled);

		// No source at all: the one Awake made on a child is handed over.
		GameObject bike = new GameObject("Bike");
		TracksMotor wheels = Child<TracksMotor>(bike, "Tracks");
		GameObject bikeEngine = Inactive("BikeEngine");
		VehicalEngineSound bikeSound = bikeEngine.AddComponent<VehicalEngineSound>();
		bikeSound.searchTansform = bike.transform;
		bikeSound.tracksObjectName = "Tracks";
		bikeEngine.SetActive(true);
		Engine.Run(0.2f, 0.05f);
		Assert.True(wheels.motor != null && wheels.motor.isPlaying);
	}
}
