/*
 * Lists every prefab under Resources/CombatLevels that has a CombatLevelAdaptor and lets the
 * player pick one with the arrow keys or a click. Return or the PLAY button hands the chosen
 * prefab to combat_playing and loads that scene. The selection lives in
 * SETTINGS.CombatLevelCursor, which Update clamps to the list each frame and OnGUI highlights.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CombatLevelChooser : MonoBehaviour 
{
    private List<CombatLevelAdaptor> levelAdaptors;

    private void DoProceed()
    {
        // The cursor indexes levelAdaptors, so this relies on Update's clamp; the prefab is stored
        // before the scene change so combat_playing can read it in its Start.
        combat_playing.SetLevelToLoad(levelAdaptors[SETTINGS.CombatLevelCursor].gameObject);
        STATE.GotoScene("combat_playing");
    }

    // Use this for initialization
    void Start () 
    {
        GameObject[] gosAll;

        gosAll = Resources.LoadAll<GameObject>("CombatLevels/");

        Debug.Log(string.Format("Found {0} combat levels...",gosAll.Length));

        levelAdaptors = new List<CombatLevelAdaptor>();
        foreach(GameObject goLevelLoad in gosAll)
        {
            CombatLevelAdaptor cla = goLevelLoad.GetComponent<CombatLevelAdaptor>();
            if (cla)
            {
                levelAdaptors.Add(cla);
            }
            else
            {
                Debug.LogWarning(string.Format("Level {0} does not have a CombatLevelAdaptor", goLevelLoad.name));
            }
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            DoProceed();
        }

        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            // Up moves toward index 0, matching the top-to-bottom row order drawn in OnGUI.
            SETTINGS.CombatLevelCursor -= 1;
        }

        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            SETTINGS.CombatLevelCursor += 1;
        }

        if (SETTINGS.CombatLevelCursor < 0)
        {
            SETTINGS.CombatLevelCursor = 0;
        }

        // With an empty list this runs after the zero clamp and sets the cursor to -1.
        if (SETTINGS.CombatLevelCursor > (levelAdaptors.Count - 1))
        {
            SETTINGS.CombatLevelCursor = (levelAdaptors.Count - 1);
        }
	}
    
    void OnGUI()
    {
        Rect r;
        int fontsize = 14;

        r = MR.SR(0.2f, 0.05f, 0.6f, 0.1f);
        // 14 * 4 / 3 is integer math, giving 18.
        GUI.Label(r, "Combat Mode Levels", OurStyles.LABELCJ(fontsize * 4 / 3));
        r.y += r.height * 0.5f;
        GUI.Label(r, "Please choose a level!", OurStyles.LABELCJ(fontsize));

        fontsize = 10;

        for (int i = 0; i < levelAdaptors.Count; i++)
        {
            GUI.color = Color.white;

            if (i == SETTINGS.CombatLevelCursor)
            {
                GUI.color = Color.yellow;
            }

            r = MR.SR(0.2f, 0.3f + (0.1f*i), 0.6f, 0.1f);
            GUI.Label(r, string.Format("{0}. {1}", i, levelAdaptors[i].LevelName), OurStyles.LABELLJ(fontsize));

            // this lets you flip through levels by clicking on them
            if (Input.GetMouseButtonDown(0))
            {
                Vector2 v = Input.mousePosition;
                // Input.mousePosition counts y from the bottom and GUI rects from the top, so y is
                // flipped before the hit test.
                v.y = Screen.height - v.y;

                if (r.Contains(v))
                {
                    SETTINGS.CombatLevelCursor = i;
                }
            }
        }

        GUI.color = Color.white;
        r = MR.SR(0.6f, 0.88f, 0.3f, 0.1f);
        if (GUI.Button(r, "PLAY!", OurStyles.BUTTONBASE(20)))
        {
            DoProceed();
        }      
    }
}
