/*
 * Shows the win screen and returns to combat_newgame by Return, the Replay button, or Escape
 * without confirmation. Return and Replay are ignored for the first second after the scene loads,
 * so input still held from the last scene does not skip the screen.
 */
using System;
using UnityEngine;

public class combat_afteractionreport : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
        Escape r = gameObject.AddComponent<Escape>();
        r.NeedConfirmation = false;
        r.WhereTo = combat_newgame.s_CombatModeStartGame;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Time.timeSinceLevelLoad > 1.0f)
        {
            if (Input.GetKeyDown(KeyCode.Return))
            {
                Application.LoadLevel(combat_newgame.s_CombatModeStartGame);
            }
        }
	}

    void OnGUI()
    {
        Rect r;
        int fontsize = 14;

        r = MR.SR(0.2f, 0.05f, 0.6f, 0.1f);
        // 14 * 5 / 3 is integer math, giving 23.
        GUI.Label(r, "Combat Mode", OurStyles.LABELCJ(fontsize * 5 / 3));
        r.y += r.height * 0.5f;
        GUI.Label(r, "After Action Report", OurStyles.LABELCJ(fontsize));

        r = MR.SR(0.2f, 0.3f, 0.6f, 0.1f);
        GUI.Label(r, "YOU WON!", OurStyles.LABELCJ(fontsize * 2));

        // prevent pass through
        if (Time.timeSinceLevelLoad > 1.0f)
        {
            r = MR.SR(0.6f, 0.6f, 0.3f, 0.1f);
            if (GUI.Button(r, "Replay", OurStyles.BUTTONBASE(fontsize)))
            {
                Application.LoadLevel(combat_newgame.s_CombatModeStartGame);
            }
        }      
    }
}
