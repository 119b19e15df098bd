/*
 * After the delay set by Attach, Start captures the current position and scale, then each frame
 * lerps them toward the target's position plus offset and toward the final scale; the yaw is set
 * once, in Attach. The object is destroyed when the duration elapses, straight after the delay if
 * the duration is zero, or as soon as the target is destroyed.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// After a delay, moves an object to a point beside a target while scaling it, then destroys it.
/// </summary>
public class TweenPositionAndScaleAndDestroy : MonoBehaviour
{
	Transform target;
	Vector3 offset;
	Vector3 finalScale;
	float delay;
	float duration;

	public static void Attach( GameObject go, Transform target, Vector3 offset, Vector3 finalScale, float yRotation, float delay, float duration )
	{
		TweenPositionAndScaleAndDestroy t = go.AddComponent<TweenPositionAndScaleAndDestroy>();
		t.target = target;
		t.offset = offset;
		t.finalScale = finalScale;
		t.delay = delay;
		t.duration = duration;
		go.transform.rotation = Quaternion.Euler( 0, yRotation, 0 );
	}

	IEnumerator Start()
	{
		yield return new WaitForSeconds( delay );
		Vector3 startPosition = transform.position;
		Vector3 startScale = transform.localScale;
		for( float t = 0; t < duration && target != null; t += Time.deltaTime )
		{
			transform.position = Vector3.Lerp( startPosition, target.position + offset, t / duration );
			transform.localScale = Vector3.Lerp( startScale, finalScale, t / duration );
			yield return null;
		}
		Destroy( gameObject );
	}
}
