// Stand-in for the phone's vibration plug-in, written for this project from its callers. Nothing
// vibrates: it logs each request and remembers it. As on Android, the pattern is milliseconds of
// wait, on, off, on...; repeat -1 plays it once, an index >= 0 repeats from there until Cancel.
using UnityEngine;

public static class VibrationManager
{
	public static long[] Pattern;
	public static int Repeat;
	static float endTime;

	public static bool IsVibrating { get { return Pattern != null && (Repeat >= 0 || Time.realtimeSinceStartup < endTime); } }

	public static void Vibrate(long[] pattern, int repeat)
	{
		long total = 0;
		if (pattern != null) foreach (long ms in pattern) total += ms;
		Pattern = pattern;
		Repeat = repeat;
		endTime = Time.realtimeSinceStartup + total / 1000f;
		Debug.Log("Vibrate [" + (pattern == null ? "" : string.Join(",", pattern)) + "] repeat " + repeat);
	}

	public static void Cancel()
	{
		Pattern = null;
		Debug.Log("Vibrate cancel");
	}
}
