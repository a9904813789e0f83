/*
 * Logs a message when OnRelease arrives; Start and Update do nothing.
 */
using UnityEngine;

public class UISliderEventReceiver : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void OnRelease()
	{
		Debug.Log("OnRelease");
	}
}
