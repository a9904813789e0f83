// Stand-in for NGUI 2.x (UITweener, TweenPosition), written for this project from its callers: an
// enabled tween runs in Update from `from` to `to` over `duration` seconds after `delay`, once, in a
// loop or back and forth, and tells eventReceiver when a single run ends. Like NGUI it keeps
// running while the game is paused (timeScale 0) unless ignoreTimeScale is cleared.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }
	public enum Style { Once, Loop, PingPong }

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public bool ignoreTimeScale = true;
	public float delay = 0f;
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;

	bool mStarted;
	float mStartTime, mLastTime, mFactor;
	int mSign = 1;

	float Now() { return ignoreTimeScale ? Time.realtimeSinceStartup : Time.time; }

	void OnEnable() { mLastTime = Now(); }

	void Update()
	{
		float now = Now();
		if (!mStarted) { mStarted = true; mStartTime = now + delay; mLastTime = now; }
		float delta = now - Mathf.Max(mLastTime, mStartTime);
		mLastTime = now;
		if (now < mStartTime) return;

		mFactor += mSign * (duration > 0f ? delta / duration : 1000f);
		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 1f - (mFactor - Mathf.Floor(mFactor)); mSign = -mSign; }
			else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= Mathf.Floor(mFactor); mSign = -mSign; }
		}

		if (style == Style.Once && (mFactor > 1f || mFactor < 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
			if ((mFactor == 1f && mSign > 0) || (mFactor == 0f && mSign < 0)) enabled = false;
		}
		else Sample(mFactor, false);
	}

	public void Sample(float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);
		if (method == Method.EaseIn) val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
		else if (method == Method.EaseOut) val = Mathf.Sin(0.5f * Mathf.PI * val);
		else if (method == Method.EaseInOut) val = val - Mathf.Sin(val * 2f * Mathf.PI) / (2f * Mathf.PI);
		OnUpdate(val, isFinished);
	}

	public void Play(bool forward)
	{
		mSign = forward ? 1 : -1;
		enabled = true;
	}

	public void Reset()
	{
		mStarted = false;
		mFactor = mSign < 0 ? 1f : 0f;
		Sample(mFactor, false);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localPosition = from * (1f - factor) + to * factor;
	}
}
