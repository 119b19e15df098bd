/*
 * Attaches to the main camera and eases it toward a target. Create sets a 40-degree field of view,
 * a 10-degree downward tilt and an offset of (0, 2, -30). Each physics step, FixedUpdate then
 * closes 15% of the gap to target plus offset.
 */
using UnityEngine;

public class CMCameraController : MonoBehaviour
{
	private const float Snappiness = 0.15f;

	public Transform target;
	private Vector3 OffsetFromTarget;

	public static CMCameraController Create(Transform _target)
	{
		CMCameraController cmc= Camera.main.gameObject.AddComponent<CMCameraController>();
		cmc.target = _target;
		Camera.main.fieldOfView = 40;
		cmc.OffsetFromTarget = Vector3.back * 30;

		Camera.main.transform.localRotation = Quaternion.Euler(10, 0, 0);
		cmc.OffsetFromTarget += Vector3.up * 2;

        return cmc;
	}
	
	void FixedUpdate()
	{
		Vector3 Destination = target.transform.position + OffsetFromTarget;
		transform.position = Vector3.Lerp(transform.position, Destination, Snappiness);
		
	}
}
