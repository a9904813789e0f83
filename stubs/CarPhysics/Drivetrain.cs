// Stand-in for the car-physics asset, written for this project from its callers: the drivetrain, a
// simple longitudinal model run each FixedUpdate. Gears index gearRatios: 0 reverse (a negative
// ratio), 1 neutral (0), 2 first gear ... gearRatios.Length - 1 top gear, so gearRatios.Length is the
// tachometer's gear count; the car starts in neutral. Units: velo m/s along transform.forward
// (negative when reversing), rpm rev/min, maxPower HP, wheelRadius m, mass kg (the Rigidbody's mass
// if the object has one), dragArea Cx·A in m². Inputs 0..1: throttle, brake, clutch (1 = pedal
// pressed, engine disconnected).
using System;
using UnityEngine;

public class Drivetrain : MonoBehaviour
{
	public float[] gearRatios = { -3.2f, 0f, 3.3f, 2.1f, 1.5f, 1.15f, 0.92f };
	public int gear = 1;
	public float finalDriveRatio = 3.7f;
	public float maxPower = 200f;
	public float maxPowerRPM = 6000f;
	public float maxRPM = 7000f;
	public float minRPM = 900f;
	public float wheelRadius = 0.32f;
	public float mass = 1300f;
	public float dragArea = 0.6f;
	public float throttle, brake, clutch;
	public float rpm, velo, torque;

	const float G = 9.81f, Grip = 1f, Rolling = 0.015f, HP = 745.7f, RadToRPM = 60f / (2f * Mathf.PI);
	const float RevUp = 9000f, RevDown = 5000f, ClutchSlip = 6000f;

	public float Mass { get { Rigidbody body = rigidbody; return body != null ? body.mass : mass; } }
	public float Ratio { get { return gearRatios[Mathf.Clamp(gear, 0, gearRatios.Length - 1)] * finalDriveRatio; } }

	public void ShiftUp() { SetGear(gear + 1); }
	public void ShiftDown() { SetGear(gear - 1); }
	public void SetGear(int g) { gear = Mathf.Clamp(g, 0, gearRatios.Length - 1); }

	// Full-throttle torque (N·m): power follows P·(x + x² − x³), x = rpm / maxPowerRPM, which peaks at
	// maxPowerRPM; the rev limiter cuts it at maxRPM.
	public float FullTorque(float r)
	{
		if (r >= maxRPM) return 0f;
		float x = Mathf.Max(r, minRPM) / maxPowerRPM;
		return Mathf.Max(0f, PowerTorque * (1f + x - x * x));
	}
	float PowerTorque { get { return maxPower * HP / (maxPowerRPM / RadToRPM); } }

	void Start() { if (rpm < minRPM) rpm = minRPM; }

	void FixedUpdate()
	{
		float dt = Time.deltaTime, m = Mass, ratio = Ratio;
		float th = Mathf.Clamp01(throttle);
		bool engaged = ratio != 0f && clutch < 0.5f;
		if (!engaged)
		{
			// Free engine: revs toward a throttle-set speed, at most the limiter.
			float target = minRPM + th * (maxRPM - minRPM);
			rpm = rpm < target ? Mathf.Min(target, rpm + RevUp * dt) : Mathf.Max(target, rpm - RevDown * dt);
		}
		else
		{
			// Engine turns with the wheels (never below idle); a faster engine is pulled down by the clutch.
			float locked = Mathf.Max(Math.Abs(velo) / wheelRadius * RadToRPM * Math.Abs(ratio), minRPM);
			rpm = rpm > locked ? Mathf.Max(locked, rpm - ClutchSlip * dt) : locked;
		}
		// Throttle torque, less engine braking off throttle above idle.
		torque = th * FullTorque(rpm) - (1f - th) * 0.1f * PowerTorque * Mathf.Max(0f, rpm - minRPM) / maxRPM;

		float grip = Grip * m * G;
		float drive = engaged ? Mathf.Clamp(torque * ratio / wheelRadius, -grip, grip) : 0f;
		float rho = 1.2f;
		CarDynamics dynamics = GetComponent<CarDynamics>();
		if (dynamics != null) rho = dynamics.airDensity;
		float force = drive - 0.5f * rho * dragArea * velo * Math.Abs(velo);
		float resist = Rolling * m * G + Mathf.Clamp01(brake) * grip;
		// Rotating parts add to the mass to accelerate, more in the low gears.
		float inertia = m * (1.04f + 0.0025f * ratio * ratio * (engaged ? 1f : 0f));
		if (Math.Abs(velo) < 0.01f && Math.Abs(force) <= resist)
			velo = 0f;
		else
		{
			int dir = velo > 0f ? 1 : velo < 0f ? -1 : Math.Sign(force);
			float v = velo + (force - dir * resist) / inertia * dt;
			velo = v * dir < 0f ? 0f : v;
		}
		transform.position += transform.forward * velo * dt;
	}
}
