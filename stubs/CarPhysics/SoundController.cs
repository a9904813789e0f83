// Stand-in for the car-physics asset, written for this project from its callers: the engine sound.
// InitSound puts engineThrottle on the object's AudioSource (added if missing), looping at SoundLevel;
// each Update its pitch follows the Drivetrain's rpm (times engineThrottlePitchFactor).
// EnableSoundFunc mutes and unmutes it.
using UnityEngine;

public class SoundController : MonoBehaviour
{
	public AudioClip engineThrottle;
	public float engineThrottlePitchFactor = 1f;
	public float SoundLevel = 1f;
	public bool soundEnabled = true;

	AudioSource source;
	Drivetrain drivetrain;

	public void InitSound()
	{
		drivetrain = GetComponent<Drivetrain>();
		source = GetComponent<AudioSource>();
		if (source == null) source = gameObject.AddComponent<AudioSource>();
		source.clip = engineThrottle;
		source.loop = true;
		source.volume = SoundLevel;
		source.mute = !soundEnabled;
		source.Play();
	}

	public void EnableSoundFunc(bool enable)
	{
		soundEnabled = enable;
		if (source != null) source.mute = !enable;
	}

	void Update()
	{
		if (source == null || drivetrain == null || drivetrain.maxRPM <= 0f) return;
		source.pitch = engineThrottlePitchFactor * (0.5f + drivetrain.rpm / drivetrain.maxRPM);
		source.volume = SoundLevel * (0.6f + 0.4f * Mathf.Clamp01(drivetrain.throttle));
	}
}
