using UnityEngine;

/// <summary>
/// While nobody has been rescued for a while, blinks the employee count and reminds the player
/// what the green dots are.
/// </summary>
public class GreenDotReminder : MonoBehaviour
{
	const float ReminderDelay = 20f;

	bool reminded;

	void Start()
	{
		RescueeOverallGoalController.BlinkEmployeeCount = false;
	}

	void Update()
	{
		bool blink = RescueeFactory.NobodyHasBeenRescued && Time.timeSinceLevelLoad > ReminderDelay && !STATE.YouAreDead;
		RescueeOverallGoalController.BlinkEmployeeCount = blink;
		if( blink && !reminded )
		{
			reminded = true;
			SlidingMessage.Create( "The green dots\nare the employees!", Color.green );
		}
	}
}
