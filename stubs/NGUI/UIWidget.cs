// Stand-in for NGUI 2.x (widgets: UIWidget, UILabel, UISprite), written for this project from its
// callers. Nothing is drawn: a widget keeps what it would draw (colour, text, sprite, fill) and
// `enabled` says whether it is drawn.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	[HideInInspector][SerializeField] Color mColor = Color.white;

	public Color color { get { return mColor; } set { mColor = value; } }
}

public class UILabel : UIWidget
{
	[HideInInspector][SerializeField] string mText = "";

	public string text { get { return mText; } set { mText = value ?? ""; } }
}

public class UISprite : UIWidget
{
	[HideInInspector][SerializeField] string mSpriteName = "";
	[HideInInspector][SerializeField] float mFillAmount = 1f;

	public string spriteName { get { return mSpriteName; } set { mSpriteName = value ?? ""; } }
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}
