/*
 * Sphere payload that stays fixed and shows a green radar blip until the player comes within 3
 * units in x-y. It then snaps to exactly 3 units away, gets a Rigidbody, is hinged to the player
 * around the z axis and gets a force beam. After that it is pulled toward goals every frame, and
 * each collision increments a global counter.
 */
using UnityEngine;



public class CMPayloadController : MonoBehaviour
{
	CMPayloadState state;

	float PayloadHookupDistance = 3f;


	public static CMPayloadController Create(Vector3 pos)
	{
		GameObject childGO = GameObject.CreatePrimitive(PrimitiveType.Sphere);

		CMPayloadController toret =
			childGO.AddComponent<CMPayloadController>();

		toret.name = "CMPayloadController";


		toret.state = CMPayloadState.NEWFIXED;


		toret.transform.position = pos;


		return toret;
	}

	public bool IlluminateGoal()
	{
		return (state == CMPayloadState.CAPTURED);
	}



	void Update()
	{
		Vector3 delta = transform.position - CMGlobals.cmpc.transform.position;
		// Ignores depth, so only x-y distance decides the hookup.
		delta.z = 0;

		switch (state)
		{
		case CMPayloadState.NEWFIXED:
			RadarSystem.AddBlip(transform.position, Color.green);

			if (delta.magnitude < PayloadHookupDistance)
			{
				state = CMPayloadState.CAPTURED;

				transform.position = CMGlobals.cmpc.transform.position + delta.normalized * PayloadHookupDistance;

				// The Rigidbody must exist before the hinge's connectedBody can reference it.
				gameObject.AddComponent<Rigidbody>();

				HingeJoint hj = CMGlobals.cmpc.gameObject.AddComponent<HingeJoint>();

				hj.connectedBody = GetComponent<Rigidbody>();

				hj.axis = Vector3.forward;
				hj.anchor = Vector3.zero;


				CMPayloadForceBeam.Create(CMGlobals.cmpc.transform, this.transform);
			}
			break;

		case CMPayloadState.CAPTURED:
			CMGlobals.cmlc.ApplyGoalForces(this);
			break;

		case CMPayloadState.FALLING:
			CMGlobals.cmlc.ApplyGoalForces(this);
			break;

		case CMPayloadState.INVALID:
		default:
			Debug.LogError("CMPayloadController.Update(): invalid STATE!");
			Debug.Break();
			break;
		}
	}

	void OnCollisionEnter(Collision c)
	{
		CMGlobals.PayloadHitCount++;
		Debug.Log("Payload hit: " + CMGlobals.PayloadHitCount);
	}
}
