/*
 * Hidden reset area in the options screen. Each click inside adds one, a click elsewhere zeroes
 * the count, and it decays by one per second. The warning shows from 16, and the 33rd quick tap
 * deletes all PlayerPrefs.
 */
using System.Collections;
using UnityEngine;

public class resetall : MonoBehaviour
{
	const int RESET_COUNTER_APPEARS = 16;
	const int RESET_COUNTER_REQUIRED = 32;

	Rect r_reset;
	int reset_counter;

	IEnumerator Start()
	{
		r_reset = MR.SRS( 0.7f, 0.01f, 0.29f, 0.12f );

		while( true)
		{
			yield return new WaitForSeconds( 1.0f );
			if( reset_counter > 0) reset_counter--;
		}
	}

	void Update()
	{
		if( Input.GetMouseButtonDown( 0 ) )
		{
			Vector2 v2 = Input.mousePosition;
			// Flips the mouse y axis to match GUI coordinates.
			v2.y = Screen.height - v2.y;
			if( r_reset.Contains( v2 ) )
			{
				reset_counter++;
				if( reset_counter > RESET_COUNTER_REQUIRED )
				{
					PlayerPrefs.DeleteAll();
					reset_counter = 0;
				}
			}
			else
			{
				reset_counter = 0;
			}
		}
	}

	void OnGUI()
	{
		if( reset_counter >= RESET_COUNTER_APPEARS)
		{
			GUI.color = Color.red;
			GUI.Button( r_reset, string.Format(
				"** WARNING! **\nKEEP TAPPING\nTO RESET ALL\n({0} OF {1})",
					reset_counter, RESET_COUNTER_REQUIRED),
				OurStyles.BUTTONBASE( 8) );
		}
	}
}
