// Stand-in for the Unity engine's audio, state only (nothing is heard): AudioClip, AudioSource (plays for
// the clip's length unless looping; PlayOneShot is recorded) and AudioListener.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, spatialBlend;
		public bool loop, mute;
		[NonSerialized] public List<AudioClip> playedOneShots = new List<AudioClip>();
		[NonSerialized] bool playing;
		[NonSerialized] float played;

		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; played = 0f; }
		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip clip) { playedOneShots.Add(clip); }
		/// <summary>
		/// volumeScale is ignored in this stub; Unity scales the one-shot's volume by it.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { playedOneShots.Add(clip); }

		/// <summary>
		/// Plays whenever a clip is set, unlike Unity, which starts the clip on awake only when
		/// playOnAwake is on.
		/// </summary>
		internal override void OnAwake() { if (clip != null) Play(); }
		internal override void OnDisabled() { playing = false; }
		internal override void OnCloned() { playedOneShots = new List<AudioClip>(); }
		internal override void Tick()
		{
			if (!playing || !enabled || AudioListener.pause) return;
			played += Time.unscaledDeltaTime * Math.Abs(pitch);
			if (!loop && clip != null && clip.length > 0f && played >= clip.length) playing = false;
		}
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
		public static float volume = 1f;
	}
}
