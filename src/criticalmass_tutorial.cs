/*
 * Offers two tutorial levels, chosen by button or by the T and S keys. Each choice sets a prefab
 * level choice and goes to the playing scene. Escape returns to the game menu.
 */
using UnityEngine;

public class criticalmass_tutorial : MonoBehaviour {
		
	const int ButtonCount = 6;
	
	private void Start()
	{
		Escape esc = gameObject.AddComponent<Escape>();
		esc.NeedConfirmation = false;
		esc.WhereTo = "criticalmass_gamemenu";
	}
	
	
	void DoThrottleTutorial()
	{
		// The level is given as a prefab asset name plus a second display string.
		CMGlobals.LevelChoice = new CMLevelChoice(CMLevelType.PREFAB, "LevelTutorialThrottle", "Throttle Tutorial");
		STATE.GotoScene ("criticalmass_playing");
	}
	void DoSteeringTutorial()
	{
		CMGlobals.LevelChoice = new CMLevelChoice(CMLevelType.PREFAB, "LevelTutorialSteering", "Steering Tutorial");
		STATE.GotoScene ("criticalmass_playing");
	}
	
	private void Update ()
	{
		if (configure.Instance.hasKB)
		{
			if (Input.GetKeyDown(KeyCode.T))
				DoThrottleTutorial();
			if (Input.GetKeyDown(KeyCode.S))
				DoSteeringTutorial();
		}
	}
	
	Rect BR(int n)
	{
		// Uses the same row layout as the game menu, with the Throttle button at row 3 and
		// Steering at row 5.
		return MR.SR(0.2f, 0.10f + 0.50f*n/ButtonCount, 0.6f,0.10f);
	}
	void OnGUI () {
		
		int b = 0;
		
		GUI.color = Color.white;
		Rect r = BR(b);
		r.x = 0;
		r.width = Screen.width;
		GUI.Label(r, "Critical Mass", OurStyles.LABELCJ(28));
		// Moves the subtitle 65% of a row down, just under the title.
		r.y += r.height*0.65f;
		GUI.Label(r, "Tutorial Modes", OurStyles.LABELCJ(24)); b++;
		b++;
		b++;
		const int fs = 22;
		if (GUI.Button(BR(b), "Throttle",  OurStyles.BUTTONBASE(fs) )) DoThrottleTutorial();
		b++;
		b++;
		if (GUI.Button(BR(b), "Steering",  OurStyles.BUTTONBASE(fs) )) DoSteeringTutorial();
		b++;
	}
	
}
