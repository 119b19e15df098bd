/*
 * Draws the Critical Mass menu with title, play and tutorial buttons, and places the
 * message-of-the-day area whose component Start adds. On keyboard devices, Return and T mirror the
 * buttons. Escape leads back to the extra play modes, or to the main menu when combat mode is
 * disabled.
 */
using UnityEngine;

public class criticalmass_gamemenu : MonoBehaviour {
  	public const string s_CriticalMassStartGame = "criticalmass_newgame";
	public const string s_CriticalMassTutorial = "criticalmass_tutorial";
	public const string s_CriticalMassDirectToPlaying = "criticalmass_playing";
	public const string s_CriticalMassLevelChooser = "criticalmass_chooselevel";
	
	
	const int ButtonCount = 6;
	
	MOTDStrings motd;
	
	private void Start()
	{
		motd = gameObject.AddComponent<MOTDStrings>();
		
		Escape esc = gameObject.AddComponent<Escape>();
		esc.NeedConfirmation = false;
		esc.WhereTo = "extra_playmodes";
		if (!ProductConfiguration.EnableCombatMode)
			esc.WhereTo = "mainmenu";
	}
	



	private void Update ()
	{
		if (configure.Instance.hasKB)
		{
			if (Input.GetKeyDown(KeyCode.Return))
				STATE.GotoScene(s_CriticalMassStartGame);
			if (Input.GetKeyDown(KeyCode.T))
				STATE.GotoScene(s_CriticalMassTutorial);
		}
	}
	
	void DoCriticalMass()
	{
		Application.LoadLevel(s_CriticalMassStartGame);
	}

	
	Rect BR(int n)
	{
		// Rows step by half the screen height spread over ButtonCount; for example, row 2 starts
		// at 0.10 + 0.5·2/6, about 0.267.
		return MR.SR(0.2f, 0.10f + 0.50f*n/ButtonCount, 0.6f,0.10f);
	}
	void OnGUI () {
		
		int b = 0;
		
		GUI.color = Color.white;
		Rect r = BR(b);
		r.x = 0;
		r.width = Screen.width;
		GUI.Label(r, "Critical Mass", OurStyles.LABELCJ(28));
		// Moves the subtitle 40% of a row down, into the title's row.
		r.y += r.height*0.40f;
		GUI.Label(r, "(an 'extra bonus' game mode!')", OurStyles.LABELCJ(12)); b++;
		b++;
		const int fs = 22;

		// The play button draws no text of its own; the label drawn over it at row 2 carries the
		// text.
		if (GUI.Button(BR(b), "",  OurStyles.BUTTONBASE(fs) )) DoCriticalMass();
		UIEffects.Wiggle(BR(b));
		GUI.Label(BR(b),"PLAY!", OurStyles.LABELCJ(fs));
		GUI.matrix = Matrix4x4.identity;
		b++;
		b++;
		if (GUI.Button(BR(b), "TUTORIAL",  OurStyles.BUTTONBASE(18) )) STATE.GotoScene(s_CriticalMassTutorial);

		b++;
		
		// The message area spans 80% of the width and takes the y and height of row 5, the row
		// after the tutorial button at row 4.
		Rect motdBL = MR.SR(0.10f, 0, 0.80f, 0);
		Rect br = BR(b++);
		motdBL.y = br.y;
		motdBL.height = br.height;
			
		motd.r0 = motdBL;

	}
	
}
