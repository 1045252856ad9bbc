// Stand-in for the Unity engine's legacy animation, state only (nothing moves): Animation keeps named
// AnimationStates whose time advances each frame by speed and stops at the clip's end;
// AnimationClip and AnimationCurve (linear between keys) are host-constructible.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public float length = 1f;
		public float averageDuration { get { return length; } }
	}

	public class AnimationState
	{
		internal AnimationClip clip;
		public string name;
		public float time, speed = 1f, weight;
		public int layer;
		public bool enabled;
		public float length { get { return clip != null ? clip.length : 0f; } }
		public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
	}

	public class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		List<AnimationClip> addedClips = new List<AnimationClip>();
		List<string> addedNames = new List<string>();
		[NonSerialized] List<AnimationState> states;
		[NonSerialized] List<string> queued = new List<string>();

		List<AnimationState> States
		{
			get
			{
				if (states == null)
				{
					states = new List<AnimationState>();
					for (int i = 0; i < addedClips.Count; i++) Add(addedClips[i], addedNames[i]);
				}
				return states;
			}
		}
		void Add(AnimationClip c, string n)
		{
			states.RemoveAll(s => s.name == n);
			states.Add(new AnimationState { clip = c, name = n });
		}

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in States) if (s.name == name) return s;
				if (clip != null && clip.name == name) { AddClip(clip, name); return this[name]; }
				return null;
			}
		}
		public IEnumerator GetEnumerator() { return new List<AnimationState>(States).GetEnumerator(); }

		public void AddClip(AnimationClip clip, string newName)
		{
			addedClips.Add(clip);
			addedNames.Add(newName);
			if (states != null) Add(clip, newName);
		}

		public bool isPlaying { get { foreach (AnimationState s in States) if (s.enabled) return true; return false; } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

		public bool Play() { return clip != null && Play(clip.name); }
		// Stops the other states of the same layer; a state already playing is not rewound.
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null) return false;
			foreach (AnimationState s in States)
				if (s != state && s.layer == state.layer) { s.enabled = false; s.time = 0f; }
			state.enabled = true;
			state.weight = 1f;
			return true;
		}
		/// <summary>
		/// Unlike Unity, which blends over fadeLength (0.3 seconds by default), both overloads
		/// switch at once, like Play.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		// Plays once nothing else plays.
		public AnimationState PlayQueued(string animation)
		{
			if (!isPlaying) Play(animation);
			else queued.Add(animation);
			return this[animation];
		}
		public void Stop() { queued.Clear(); foreach (AnimationState s in States) { s.enabled = false; s.time = 0f; } }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0f; } }
		/// <summary>
		/// Does nothing here; Unity applies the current state of each animation to the object.
		/// </summary>
		public void Sample() { }

		internal override void OnAwake() { if (playAutomatically) Play(); }
		internal override void OnCloned() { states = null; queued = new List<string>(); }
		internal override void Tick()
		{
			if (!enabled) return;
			foreach (AnimationState s in States)
			{
				if (!s.enabled) continue;
				s.time += Time.deltaTime * s.speed;
				// No wrap mode is kept, so every state stops at its clip's end; Unity can loop or
				// ping-pong by wrapMode.
				if (s.speed >= 0f ? s.time >= s.length : s.time <= 0f) { s.enabled = false; s.time = 0f; }
			}
			if (queued.Count > 0 && !isPlaying) { string next = queued[0]; queued.RemoveAt(0); Play(next); }
		}
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve() { keys = new Keyframe[0]; }
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		// Linear between keys, clamped outside them.
		public float Evaluate(float time)
		{
			// Unity instead interpolates with each key's tangents, so curved keys give other
			// values here.
			if (keys.Length == 0) return 0f;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
			{
				if (time > keys[i].time) continue;
				Keyframe a = keys[i - 1], b = keys[i];
				return b.time > a.time ? a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time) : b.value;
			}
			return keys[keys.Length - 1].value;
		}
	}
}
