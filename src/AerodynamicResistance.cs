/*
 * Each physics step applies a drag force of 0.5·Cx·Area·airDensity·v² against the velocity.
 */
using UnityEngine;

public class AerodynamicResistance : MonoBehaviour
{
	public float dragForce;

	public float Cx = 0.3f;

	public float Area = 1.858f;

	private Rigidbody body;

	private CarDynamics cardynamics;

	private void Start()
	{
		this.body = base.rigidbody;
		this.cardynamics = base.GetComponent<CarDynamics>();
	}

	private void FixedUpdate()
	{
		if (this.body.velocity.sqrMagnitude <= 0.001f)
		{
			this.dragForce = 0f;
		}
		else
		{
			// Example: at 20 m/s with an air density of 1.2, the force is 0.5·0.3·1.858·1.2·400 ≈
			// 133.8.
			this.dragForce = 0.5f * this.Cx * this.Area * this.cardynamics.airDensity * this.body.velocity.sqrMagnitude;
		}
		this.body.AddForce(-this.dragForce * this.body.velocity.normalized);
	}
}
