/*
 * Its Start and Update methods are empty, so it does nothing.
 */
using UnityEngine;

public class WhiteScene : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
