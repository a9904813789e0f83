// Stand-in for NGUI 2.x (UIButtonScale), written for this project from its callers: while enabled,
// scales the target by the hover or pressed factors and back to its own scale on release. The scale
// is set at once (NGUI tweens it over a fifth of a second).
using UnityEngine;

public class UIButtonScale : MonoBehaviour
{
	public Transform tweenTarget;
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);

	Vector3 mScale;
	bool mStarted, mHighlighted, mChanged;

	void Start() { Init(); }

	void Init()
	{
		if (mStarted) return;
		mStarted = true;
		if (tweenTarget == null) tweenTarget = transform;
		mScale = tweenTarget.localScale;
	}

	void OnDisable()
	{
		if (mStarted && mChanged && tweenTarget != null) tweenTarget.localScale = mScale;
		mChanged = false;
	}

	void OnPress(bool isPressed)
	{
		if (!enabled) return;
		Init();
		Apply(isPressed ? Vector3.Scale(mScale, pressed) : (mHighlighted ? Vector3.Scale(mScale, hover) : mScale));
	}

	void OnHover(bool isOver)
	{
		if (!enabled) return;
		Init();
		Apply(isOver ? Vector3.Scale(mScale, hover) : mScale);
		mHighlighted = isOver;
	}

	void Apply(Vector3 scale)
	{
		if (tweenTarget == null) return;
		tweenTarget.localScale = scale;
		mChanged = true;
	}
}
