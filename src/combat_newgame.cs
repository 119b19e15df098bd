/*
 * Fixes combat settings to normal difficulty, brake off and camera anchor on, then loads the
 * chooser at once; the constants name the combat scenes.
 */
using UnityEngine;

public class combat_newgame: MonoBehaviour
{
    public const string s_CombatModeStartGame = "combat_newgame";
    public const string s_CombatModeDirectPlaying = "combat_playing";
    public const string s_CombatComplete = "combat_afteractionreport";

    void Start()
    {
        SETTINGS.Impulse1Difficulty = Impulse1DifficultyType.NORMAL;
        SETTINGS.MikeBrakeEnabled = false;
		SETTINGS.EnableCameraAnchor = true;

        Application.LoadLevel("combat_chooselevel");
    }
}
