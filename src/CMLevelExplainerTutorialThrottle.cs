/*
 * Tutorial check that times how long the player stays within 2 units of y = 0. Leaving resets the
 * timer and shows a throttle hint; after 2 seconds on target, exit confirmation is turned off and
 * an exit prompt appears.
 */
using UnityEngine;



public class CMLevelExplainerTutorialThrottle : CMLevelExplainer000
{
	private string message1;
	private string message2;
	private float timeOnTarget;


	void Start()
	{
		message1 = "Stay over vortex";
	}


	void Update()
	{
		message2 = "Nice...";
		timeOnTarget += Time.deltaTime;
		float hh = 2f;
		// message1 and NeedConfirmation are never set back, so the exit stays offered after a
		// later reset.
		if (timeOnTarget >= 2f)
		{
			Escape ec = FindObjectOfType<Escape>();
			if (ec)
			{
				ec.NeedConfirmation = false;
			}

			message1 = "<- Tap to exit";
		}
		if (CMGlobals.cmpc.transform.position.y > hh)
		{
			timeOnTarget = 0;
			message2 = "Slide Finger Down\nTo Reduce power!";
		}
		if (CMGlobals.cmpc.transform.position.y < -hh)
		{
			timeOnTarget = 0;
			message2 = "Slide Finger Up\nTo Increase power!";
		}
	}


	void OnGUI()
	{
		Rect rectL = MR.SR(
			0.1f,
			0.6f,
			0.8f,
			0.1f);
		GUI.Label(rectL, message2, OurStyles.LABELCJ(24));

		rectL = MR.SR(
			0.1f,
			0.05f,
			0.8f,
			0.1f);
		GUI.color = Color.green;
		GUI.Label(rectL, message1, OurStyles.LABELCJ(20));
	}
}
