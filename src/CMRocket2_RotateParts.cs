/*
 * Spins three named children about their local Z axis each frame: the two saucer halves turn in
 * opposite directions at 300 degrees per second, and the dome turns at 50.
 */
using UnityEngine;
using System.Collections;

public class CMRocket2_RotateParts : MonoBehaviour {
	
	
	IEnumerator Start()
	{
		Transform dome = transform.Find("dome");
		Transform saucer_bottom = transform.Find("saucer_bottom");
		Transform saucer_top = transform.Find("saucer_top");
		
		
		while (true)
		{
			// The angle is computed from total elapsed time rather than accumulated, so each frame
			// sets an absolute rotation.
			float angle = 300.0f * Time.time;
			saucer_bottom.transform.localRotation = Quaternion.Euler(0,0,angle);
			saucer_top.transform.localRotation = Quaternion.Euler(0,0,-angle);
			
			angle = 50.0f * Time.time;
			dome.transform.localRotation = Quaternion.Euler(0,0,angle);
			yield return null;
		}
	}
}
