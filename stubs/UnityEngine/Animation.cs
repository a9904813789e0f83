// Part of the stand-in for the Unity 4.x engine, written for this project: legacy animation
// (Animation, AnimationState, AnimationClip, WrapMode). No curves are sampled: a state keeps its
// playhead, which runs with Time; clips have no known length, so a clip lasts 1 second.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }

	public sealed class AnimationClip : Object
	{
		public WrapMode wrapMode;
		public float length { get { return 1f; } }
	}

	public sealed class AnimationState
	{
		internal readonly Animation owner;
		bool _enabled;
		float _time, lastTime;

		internal AnimationState(Animation owner, string name, AnimationClip clip)
		{
			this.owner = owner; this.name = name; this.clip = clip;
		}

		public string name { get; set; }
		public AnimationClip clip { get; private set; }
		public float speed = 1f;
		public WrapMode wrapMode = WrapMode.Default;
		public float length { get { return clip.length; } }

		WrapMode Mode
		{
			get
			{
				WrapMode m = wrapMode != WrapMode.Default ? wrapMode : owner.wrapMode != WrapMode.Default ? owner.wrapMode : clip.wrapMode;
				return m == WrapMode.Default ? WrapMode.Once : m;
			}
		}

		// Advances the playhead to now; a Once clip stops at its end.
		void Advance()
		{
			if (!_enabled) { lastTime = Time.time; return; }
			_time += (Time.time - lastTime) * speed;
			lastTime = Time.time;
			if (Mode == WrapMode.Once && (_time >= length || _time < 0f)) { _enabled = false; _time = 0f; }
		}

		public bool enabled
		{
			get { Advance(); return _enabled; }
			set { Advance(); _enabled = value; }
		}
		public float time
		{
			get { Advance(); return _time; }
			set { Advance(); _time = value; }
		}
		public float normalizedTime { get { return time / length; } set { time = value * length; } }
	}

	public sealed class Animation : Behaviour
	{
		public AnimationClip clip;
		public WrapMode wrapMode = WrapMode.Default;
		public bool playAutomatically = true;
		List<string> names = new List<string>();
		List<AnimationClip> clips = new List<AnimationClip>();
		[NonSerialized] Dictionary<string, AnimationState> states;

		Dictionary<string, AnimationState> States
		{
			get
			{
				if (states == null)
				{
					states = new Dictionary<string, AnimationState>();
					for (int i = 0; i < names.Count; i++) states[names[i]] = new AnimationState(this, names[i], clips[i]);
				}
				return states;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			names.Add(newName); clips.Add(clip);
			States[newName] = new AnimationState(this, newName, clip);
		}

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (States.TryGetValue(name, out s)) return s;
				// The default clip is one of the component's animations, as in the inspector.
				if (clip != null && clip.name == name) { AddClip(clip, name); return States[name]; }
				return null;
			}
		}

		public bool isPlaying
		{
			get { foreach (AnimationState s in States.Values) if (s.enabled) return true; return false; }
		}
		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			return s != null && s.enabled;
		}

		public bool Play() { return clip != null && Play(clip.name); }
		// Plays the named state from its start and stops the others; false when there is no such state.
		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null)
			{
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			if (!gameObject.activeInHierarchy) return false;
			foreach (AnimationState other in States.Values) if (other != s) other.enabled = false;
			s.time = 0f;
			s.enabled = true;
			return true;
		}
		public void Stop()
		{
			foreach (AnimationState s in States.Values) { s.enabled = false; s.time = 0f; }
		}
	}
}
