/*
 * Stretches a cube without a collider between two transforms after each frame's movement, and
 * destroys itself once either end is gone.
 */
using UnityEngine;

/// <summary>
/// A thin beam kept between two objects while both live.
/// </summary>
public class CMPayloadForceBeam : MonoBehaviour
{
	const float Thickness = 0.1f;

	Transform from;
	Transform to;

	public static void Create( Transform from, Transform to )
	{
		GameObject go = GameObject.CreatePrimitive( PrimitiveType.Cube );
		go.name = "CMPayloadForceBeam";
		Destroy( go.GetComponent<Collider>() );
		CMPayloadForceBeam beam = go.AddComponent<CMPayloadForceBeam>();
		beam.from = from;
		beam.to = to;
		// Placed at once, so the beam is already in position before its first regular LateUpdate.
		beam.LateUpdate();
	}

	void LateUpdate()
	{
		if( from == null || to == null )
		{
			Destroy( gameObject );
			return;
		}
		Vector3 d = to.position - from.position;
		// The cube is centred on the midpoint with its z axis turned along the gap, and its unit
		// depth is scaled to the distance, so it spans exactly from end to end.
		transform.position = from.position + d / 2;
		transform.rotation = Quaternion.LookRotation( d );
		transform.localScale = new Vector3( Thickness, Thickness, d.magnitude );
	}
}
