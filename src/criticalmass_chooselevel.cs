/*
 * Sets up the level picker with a back key to the game menu. It then polls each frame until the
 * chooser reports a choice, stores that choice globally and loads the playing scene.
 */
using UnityEngine;
using System.Collections;

public class criticalmass_chooselevel : MonoBehaviour {
	
	IEnumerator Start () {

		Escape esc = gameObject.AddComponent<Escape>();
		esc.NeedConfirmation = false;
		esc.WhereTo = "criticalmass_gamemenu";
		
		CMLevelChooser cmlchsr = gameObject.AddComponent<CMLevelChooser>();
		while (cmlchsr.levelChoice == null)
			yield return null;
		
		Destroy(cmlchsr);
		
  		CMGlobals.LevelChoice = cmlchsr.levelChoice;
		Application.LoadLevel("criticalmass_playing");
	}
	
}
