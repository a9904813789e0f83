// Stand-in for NGUI 2.x (UIDraggablePanel), written for this project from its callers: the
// scrolled list's panel; ResetPosition puts its contents back where they started.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
	Vector3 mStartPosition;

	void Awake() { mStartPosition = transform.localPosition; }

	public void ResetPosition() { transform.localPosition = mStartPosition; }
}
