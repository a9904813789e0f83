// Part of the stand-in for the Unity 4.x engine, written for this project: audio (AudioSource,
// AudioClip). No sound is played; a source keeps its settings and a playhead that runs with Time.
using System;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public int samples { get; private set; }
		public int channels { get; private set; }
		public int frequency { get; private set; }
		public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		public int priority = 128;

		bool playing, paused;
		float startPosition, startTime;

		// Seconds into the clip: runs with Time while playing, wraps when looping, 0 once it has ended.
		public float time
		{
			get
			{
				float len = clip == null ? 0f : clip.length;
				float t = startPosition + (playing && !paused ? (Time.time - startTime) * Math.Abs(pitch) : 0f);
				if (len <= 0f) return 0f;
				return loop ? t % len : t < len ? t : 0f;
			}
			set { startPosition = value; startTime = Time.time; }
		}

		public bool isPlaying
		{
			get
			{
				if (!playing || paused || clip == null || !enabled || !gameObject.activeInHierarchy) return false;
				return loop || startPosition + (Time.time - startTime) * Math.Abs(pitch) < clip.length;
			}
		}

		// A disabled source or one on an inactive object does not start, as in Unity.
		public void Play()
		{
			if (clip == null || !enabled || !gameObject.activeInHierarchy) return;
			playing = true; paused = false;
			startPosition = 0f; startTime = Time.time;
		}
		public void Pause()
		{
			if (!playing || paused) return;
			startPosition = time; paused = true;
		}
		public void Stop() { playing = false; paused = false; startPosition = 0f; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}
}
