// Stand-in for NGUI 2.x (UIScrollBar), written for this project from its callers: the bar's value
// (0..1) and the size of its thumb. The player's `scroll` sets scrollValue and sends the drag
// messages that the game's forwarders listen to.
using UnityEngine;

public class UIScrollBar : MonoBehaviour
{
	[HideInInspector][SerializeField] float mScroll = 0f;
	[HideInInspector][SerializeField] float mSize = 1f;

	public float scrollValue { get { return mScroll; } set { mScroll = Mathf.Clamp01(value); } }
	public float barSize { get { return mSize; } set { mSize = Mathf.Clamp01(value); } }
}
