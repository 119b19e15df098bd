/*
 * Loops forever, placing the object along direction scaled by the curve's value at a phase that
 * repeats rate times per second.
 */
using UnityEngine;
using System.Collections;

public class CMLS_BounceObject : MonoBehaviour {

	public Vector3 direction;
	public AnimationCurve curve;
	public float distance = 0.5f;
	public float rate = 2;
	
	IEnumerator Start()
	{
		float age = 0;
		
		while (true)
		{
			age += Time.deltaTime;
			
			float alpha = age * rate;
			// Wraps the phase into 0 to 1; for example rate 2 at age 0.8 gives 1.6, which becomes
			// 0.6.
			alpha %= 1;
			
			float offset = curve.Evaluate(alpha);
			
			// The position is set outright each frame, relative to the parent, so offsets applied
			// elsewhere are overwritten.
			transform.localPosition = direction * offset;
			
			yield return null;
		}
	}
}
