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
			float panelLeftX = this.FindLeftCorner(this.UIPanelBox);
			float debtTopY = this.FindTopCorner(this.UIPanelDebtBox);
			float neonBottomTopY = this.FindTopCorner(this.NeonBottomBox);
			Debug.Log(panelLeftX + " " + debtTopY + " " + neonBottomTopY);
		}
	}

	private float FindLeftCorner(BoxCollider _col)
	{
		_col.enabled = true;
		Vector3 origin = new Vector3(Screen.width / 2f, Screen.height - 1, 0f);
		float step = Screen.width * 0.05f;
		float edgeX = 0f;
		Ray ray;
		RaycastHit raycastHit;
		// The coarse pass steps right by 5% of the width from the middle of the top row until a
		// ray hits; edgeX keeps the last x that missed.
		do
		{
			edgeX = origin.x;
			origin.x += step;
			ray = this.RootCam.ScreenPointToRay(origin);
		}
		while (!_col.Raycast(ray, out raycastHit, 100f));
		// Each round halves the step and stops once it is below 3 pixels. For a 1000-pixel width
		// the probe steps are 25, 12.5, 6.25, 3.125 and 1.5625.
		do
		{
			step /= 2f;
			origin.x = edgeX + step / 2f;
			ray = this.RootCam.ScreenPointToRay(origin);
			if (_col.Raycast(ray, out raycastHit, 100f))
			{
				edgeX -= step / 2f;
			}
			else
			{
				edgeX += step;
			}
		}
		while (step >= 3f);
		_col.enabled = false;
		return edgeX;
	}

	private float FindTopCorner(BoxCollider _col)
	{
		_col.enabled = true;
		Vector3 origin = new Vector3(Screen.width - 10, Screen.height - 1, 0f);
		float step = Screen.height * 0.05f;
		float edgeY = 0f;
		Ray ray;
		RaycastHit raycastHit;
		do
		{
			edgeY = origin.y;
			origin.y -= step;
			ray = this.RootCam.ScreenPointToRay(origin);
		}
		while (!_col.Raycast(ray, out raycastHit, 100f));
		do
		{
			step /= 2f;
			origin.y = edgeY - step / 2f;
			ray = this.RootCam.ScreenPointToRay(origin);
			if (_col.Raycast(ray, out raycastHit, 100f))
			{
				edgeY += step / 2f;
			}
			else
			{
				edgeY -= step;
			}
		}
		while (step >= 3f);
		_col.enabled = false;
		return edgeY;
	}
}
