/*
 * Pressing V logs, in screen pixels, the left edge of one panel collider and the top edges of two
 * others. Each edge is found by casting camera rays across the screen's top row or down its right
 * side. Each collider is enabled only during its own search.
 */
using UnityEngine;

public class UIElementBounds : MonoBehaviour
{
	public Camera RootCam;
	public BoxCollider UIPanelBox;
	public BoxCollider UIPanelDebtBox;
	public BoxCollider NeonBottomBox;

	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.V))
		{
			float num = this.FindLeftCorner(this.UIPanelBox);
			float num2 = this.FindTopCorner(this.UIPanelDebtBox);
			float num3 = this.FindTopCorner(this.NeonBottomBox);
			Debug.Log(num + " " + num2 + " " + num3);
		}
	}

	private float FindLeftCorner(BoxCollider _col)
	{
		_col.enabled = true;
		Vector3 origin = new Vector3((float)Screen.width / 2f, (float)(Screen.height - 1), 0f);
		float num = (float)Screen.width * 0.05f;
		float num2 = 0f;
		Ray ray;
		RaycastHit raycastHit;
		// The coarse pass steps right by 5% of the width from the middle of the top row until a
		// ray hits; num2 keeps the last x that missed.
		do
		{
			num2 = origin.x;
			origin.x += num;
			ray = this.RootCam.ScreenPointToRay(origin);
		}
		while (!_col.Raycast(ray, out raycastHit, 100f));
		// Each round halves the step and stops once it is below 3 pixels. For a 1000-pixel width
		// the probe steps are 25, 12.5, 6.25, 3.125 and 1.5625.
		do
		{
			num /= 2f;
			float x = num2 + num / 2f;
			origin.x = x;
			ray = this.RootCam.ScreenPointToRay(origin);
			bool flag = _col.Raycast(ray, out raycastHit, 100f);
			if (flag)
			{
				num2 -= num / 2f;
			}
			else
			{
				num2 += num;
			}
		}
		while (num >= 3f);
		_col.enabled = false;
		return num2;
	}

	private float FindTopCorner(BoxCollider _col)
	{
		_col.enabled = true;
		Vector3 origin = new Vector3((float)(Screen.width - 10), (float)(Screen.height - 1), 0f);
		float num = (float)Screen.height * 0.05f;
		float num2 = 0f;
		Ray ray;
		RaycastHit raycastHit;
		do
		{
			num2 = origin.y;
			origin.y -= num;
			ray = this.RootCam.ScreenPointToRay(origin);
		}
		while (!_col.Raycast(ray, out raycastHit, 100f));
		do
		{
			num /= 2f;
			float y = num2 - num / 2f;
			origin.y = y;
			ray = this.RootCam.ScreenPointToRay(origin);
			bool flag = _col.Raycast(ray, out raycastHit, 100f);
			if (flag)
			{
				num2 += num / 2f;
			}
			else
			{
				num2 -= num;
			}
		}
		while (num >= 3f);
		_col.enabled = false;
		return num2;
	}
}
