// Stand-in for NGUI 2.x (UIButtonColor), written for this project from its callers: while enabled,
// colours the target widget with the hover or pressed colour and back to its own colour on release.
// The colour is set at once (NGUI tweens it over a fifth of a second).
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public GameObject tweenTarget;
	public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color pressed = Color.grey;

	UIWidget mWidget;
	Color mColor;
	bool mStarted, mHighlighted, mChanged;

	void Start() { Init(); }

	void Init()
	{
		if (mStarted) return;
		mStarted = true;
		if (tweenTarget == null) tweenTarget = gameObject;
		mWidget = tweenTarget.GetComponent<UIWidget>();
		if (mWidget != null) mColor = mWidget.color;
	}

	void OnDisable()
	{
		if (mStarted && mChanged && mWidget != null) mWidget.color = mColor;
		mChanged = false;
	}

	void OnPress(bool isPressed)
	{
		if (!enabled) return;
		Init();
		Apply(isPressed ? pressed : (mHighlighted ? hover : mColor));
	}

	void OnHover(bool isOver)
	{
		if (!enabled) return;
		Init();
		Apply(isOver ? hover : mColor);
		mHighlighted = isOver;
	}

	void Apply(Color c)
	{
		if (mWidget == null) return;
		mWidget.color = c;
		mChanged = true;
	}
}
