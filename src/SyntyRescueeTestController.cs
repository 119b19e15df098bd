/*
 * Drives an Animator from the keyboard each frame: holding space sets speed to 1, holding R forces
 * 2, and pressing W fires the wave trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class SyntyRescueeTestController : MonoBehaviour
{
	IEnumerator Start()
	{
		Animator ator = gameObject.GetComponent<Animator>();

		float speed = 0;

		for(;;)
		{
			speed = Input.GetKey( KeyCode.Space ) ? 1 : 0;
			if( Input.GetKey(KeyCode.R) ) speed = 2;
			if( Input.GetKeyDown( KeyCode.W ) )
			{
				ator.SetTrigger( "wave" );
			}

			ator.SetFloat( "speed", speed );

			yield return null;
		}
	}
}
