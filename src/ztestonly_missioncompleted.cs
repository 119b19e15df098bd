/*
 * Test scene. It waits for Return or a click outside the Escape button, then fills in test score
 * values, calculates the final score, and loads the mission-complete scene. The prompt is shown
 * only while waiting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ztestonly_missioncompleted : MonoBehaviour
{
	string prompt;
	Escape esc;

	IEnumerator WaitForTap( string _prompt )
	{
		prompt = _prompt;

		for(;;)
		{
			// Yields before checking, so the first check happens one frame later.
			yield return null;

			if( Input.GetKeyDown( KeyCode.Return ) ) yield break;

			if( Input.GetMouseButtonDown( 0 ) )
			{
				Vector2 pos = Input.mousePosition;
				pos.y = Screen.height - pos.y;
				// Clicks inside the Escape rect are ignored here and left to that component.
				if( !esc.r.Contains(pos) ) yield break;
			}
		}
	}

	IEnumerator Start () 
	{
		esc = gameObject.AddComponent<Escape>();
		esc.NeedConfirmation = false;
		STATE.ResetMissionTimer();

		yield return StartCoroutine( WaitForTap( "Tap to complete a\nsimulated mission!" ) );
		prompt = null;
		STATE.SynthesizeTestScoreValues();
		STATE.CalculateFinalScore();
		Application.LoadLevel( "impulse1_missioncomplete" );
	}

	void OnGUI ()
	{
		if( prompt != null )
		{
			GUI.Label( MR.SR( 0.1f, 0.2f, 0.8f, 0.1f ), prompt, OurStyles.LABELCJ(14) );
		}
	}
}
