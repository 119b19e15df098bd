using UnityEngine;

/// <summary>
/// Stability augmentation: damps the ship's rotation and its sideways drift.
/// </summary>
public class MikeBrake : MonoBehaviour
{
	const float RotationDamping = 0.1f;
	const float DriftDamping = 0.02f;

	void FixedUpdate()
	{
		Rigidbody rb = GetComponent<Rigidbody>();
		rb.angularVelocity *= 1f - RotationDamping;
		Vector3 v = rb.velocity;
		v.x *= 1f - DriftDamping;
		rb.velocity = v;
	}
}
