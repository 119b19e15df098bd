/*
 * Shows the credits text, with an Escape handler that returns to options without confirmation, a
 * build date component, and a button that opens the statistics level.
 */
using UnityEngine;

/// <summary>
/// Just show my credits from my small label string.
/// </summary>
public class credits : MonoBehaviour {

    private string s_credits = "Impulse One: Employee Rescue\n\nConcept and programming:\n  Obvovio Selvania\n\nInspiration and guidance:\n  Robin Ostrander\n\nPhysics ideas and great support:\n  Sam Halvorsen\n\nThanks to everybody who tested my game and helped me fine-tune the Employee Rescue concept.\n\nBeware of the ice machine... it attacks!";
	
    void Start()
    {
        Escape esc = gameObject.AddComponent<Escape>();
        esc.NeedConfirmation = false;
        esc.WhereTo = "options";

        this.gameObject.AddComponent<BuildDate>();
    }

    void OnGUI()
    {
        Rect r = MR.SR(0.10f, 0.10f, 0.80f, 0.10f);
        // The body label starts 1.2 title heights below the title and stretches down to 90% of the
        // screen height.
        float yinc = r.height * 1.2f;

        GUI.Label(r, "CREDITS", OurStyles.LABELCJ(20));
        r.y += yinc;
        r.height = Screen.height * 0.90f - r.y;

        GUI.Label(r, s_credits, OurStyles.LABELULX(14));

        // This statistics button has empty text, so no caption is drawn on it.
        if (GUI.Button(MR.SR(0.70f, 0.475f, 0.30f, 0.05f), "", ""))
        {
            Application.LoadLevel("statistics");
        }
    }
}
