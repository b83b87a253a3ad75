using UnityEngine;
using System;

/// <summary>
/// Drives the truck's Rigidbody from the inputs that CarInput sends each physics step. The wheels
/// grip, so the truck moves along its forward axis and turns in proportion to its speed.
/// </summary>
[Serializable]
public class CarControl : MonoBehaviour {
	public float steerInput;
	public float motorInput;
	public float brakeInput;
	public float handbrakeInput;
	// 1 forward, -1 reverse, 0 neutral.
	public float gearInput;

	public float motorAcceleration = 8.0f;
	public float maxSpeed = 25.0f;
	public float brakeDeceleration = 20.0f;
	public float handbrakeDeceleration = 10.0f;
	// Radians a second of turn at full lock, per unit of speed.
	public float steerRate = 0.05f;
	// Each upgrade level adds this share to the acceleration and the top speed.
	public float upgradeBonus = 0.1f;

	private int m_UpdateLevel;

	public virtual void SetCurrentUpdateLevel (int level) {
		m_UpdateLevel = level;
	}

	virtual public void FixedUpdate () {
		float boost = 1 + upgradeBonus * m_UpdateLevel;
		float speed = Vector3.Dot(rigidbody.velocity, transform.forward);

		speed += motorInput * gearInput * motorAcceleration * boost * Time.deltaTime;
		speed = Mathf.Clamp(speed, -maxSpeed * boost, maxSpeed * boost);

		// Brakes take speed off toward zero and never past it.
		float braking = (brakeInput * brakeDeceleration + handbrakeInput * handbrakeDeceleration) * Time.deltaTime;
		if (speed > 0)
			speed = Mathf.Clamp(speed - braking, 0, speed);
		else
			speed = Mathf.Clamp(speed + braking, speed, 0);

		rigidbody.velocity = transform.forward * speed;
		rigidbody.angularVelocity = transform.rotation * Vector3.up * (steerInput * speed * steerRate);
	}
}
