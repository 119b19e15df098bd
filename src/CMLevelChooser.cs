/*
 * Level selection screen. Start runs the coroutine that fills CMLevelChoice.AllLevels and sets
 * ready when it finishes. Update then moves CMGlobals.LevelCursor, WorldCursor and the page from
 * the keyboard. OnGUI draws the worlds, the current page of levels with their award icons, the
 * paging buttons and a PLAY button, and recomputes LevelIsPlayable, which Update's Return key
 * reads on the next frame. Once levelChoice is set, OnGUI stops drawing, leaving the choice for
 * the host to read.
 */
using System;

using UnityEngine;

public class CMLevelChooser : MonoBehaviour
{
    public CMLevelChoice levelChoice; // public set when choice made, so that the host app can process it

    /// <summary>
    /// Recomputed in every OnGUI pass. It ends true only when the cursor level is completed, is the
    /// first level, or follows a completed level, or when unlockAll is set.
    /// </summary>
    bool LevelIsPlayable = false;

    /// <summary>
    /// Set by the U key, in the editor only; it forces LevelIsPlayable true at the end of each
    /// OnGUI pass.
    /// </summary>
    bool unlockAll = false;

    /// <summary>
    /// Time of the previous tap on a level row; a second tap on the same row within 0.5 seconds
    /// picks the level.
    /// </summary>
    float lastTapTime;

    /// <summary>
    /// Stays false until the gathering coroutine calls back, blocking keyboard input, the row
    /// buttons and PLAY.
    /// </summary>
    bool ready = false;

    const int levelsPerPage = 5;

    int pageNo = 0; // current page

    private void Awake()
    {
        levelChoice = null;
    }

    void Start()
    {
        ready = false;
        StartCoroutine(CMLevelChoice.GatherAllAvailableLevels(()=>{ ready = true; }));

        // Opens on the page that holds the saved cursor; for example, cursor 7 at 5 per page gives
        // page 1.
        pageNo = CMGlobals.LevelCursor / levelsPerPage;
    }

    void Update()
    {
        if (!ready) return;
        if (CMLevelChoice.AllLevels == null) return;

        if (Application.isEditor)
        {
            if (Input.GetKeyDown(KeyCode.U))
                unlockAll = true;
        }

        // The cursor lives in CMGlobals and may be out of range for the current list. It is pulled
        // back into range, and a cursor past the end goes to 0 rather than to the last level.
        if (CMGlobals.LevelCursor < 0) CMGlobals.LevelCursor = 0;
        if (CMGlobals.LevelCursor >= CMLevelChoice.AllLevels.Count) CMGlobals.LevelCursor = 0;
                
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            CMGlobals.LevelCursor --;

            if (CMGlobals.LevelCursor <0)
                CMGlobals.LevelCursor = 0;

            // Moving above the page's first row turns back one page; for example, cursor 5 to 4
            // takes page 1 to page 0.
            if (CMGlobals.LevelCursor < pageNo * levelsPerPage)
                pageNo --;
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            CMGlobals.LevelCursor ++;
            if (CMGlobals.LevelCursor >=CMLevelChoice.AllLevels.Count)
                CMGlobals.LevelCursor = CMLevelChoice.AllLevels.Count-1;

            // Stepping past the page's last row moves forward a page; for example, cursor 4 to 5
            // takes page 0 to page 1.
            if (CMGlobals.LevelCursor >= pageNo * levelsPerPage + levelsPerPage)
                pageNo++;

        }

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            if (CMGlobals.WorldCursor > 0)
                CMGlobals.WorldCursor--;
        }


        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            if (CMGlobals.WorldCursor < CMGlobals.CMMaxWorlds - 1)
                CMGlobals.WorldCursor++;
        }

        // Uses LevelIsPlayable as last computed by OnGUI.
        if (LevelIsPlayable)
        if (Input.GetKeyDown(KeyCode.Return))
        {
            if (CMGlobals.LevelCursor >= 0 && CMGlobals.LevelCursor < CMLevelChoice.AllLevels.Count)
                levelChoice = CMLevelChoice.AllLevels[CMGlobals.LevelCursor];
            else
                CMGlobals.LevelCursor = 0;
        }

    }

    void RecalculatePageno()
    {
        // Integer division maps the cursor to the page containing it.
        pageNo = CMGlobals.LevelCursor / levelsPerPage;
    }


    int MaxPages
    {
        get
        {
            if (CMLevelChoice.AllLevels == null) return 0;
            // Rounds up: 11 levels at 5 per page gives (11+4)/5 = 3 pages, and an empty list gives
            // 0.
            return (CMLevelChoice.AllLevels.Count + levelsPerPage - 1) / levelsPerPage;
        }
    }

    const float WorldListY = 0.20f;
    const float WorldListH = 0.12f;    
    const float LevelListY = 0.33f;
    const float LevelListH = 0.55f;


    void OnGUI()
    {
        if (levelChoice != null) return;

        Rect r = MR.SRS(0.1f, 0.05f, 0.9f, 0.06f);
        GUI.Label(r, "Critical Mass", OurStyles.LABELCJ(24));
        r = MR.SRS(0.1f, 0.1f, 0.9f, 0.06f);
        GUI.Label(r, "Choose Level", OurStyles.LABELCJ(16));

        r = MR.SRS(0.1f, WorldListY, 0.9f, 0.05f);
        r =  MR.SR(0.7f, 0.16f,0.29f, 0.03f);
        GUI.Label(r, string.Format("Stars:{0}", CMProgressTracker.CountWorldStars(CMGlobals.WorldCursor)), OurStyles.LABELRJ(10));

        // World 0 is open from the start; a later world n opens when
        // CheckEnoughStarsToUnlockNextWorld passes for world n-1.
        bool canAccessWorld = (CMGlobals.WorldCursor == 0); // world 0 is always accessible

        if (CMGlobals.WorldCursor > 0)
            canAccessWorld = CMProgressTracker.CheckEnoughStarsToUnlockNextWorld(CMGlobals.WorldCursor -1);

        for (int wn = 0; wn < CMGlobals.CMMaxWorlds; wn++)
        {
            // x is wn/CMMaxWorlds + 0.01; for example, world 1 of 5 gives 0.21.
            r = MR.SRS((wn * 1.0f) / CMGlobals.CMMaxWorlds + 0.01f, WorldListY, 0.18f, WorldListH);

            float yVal = 0.2f;
            // The selected world pulses between 0.2 and 0.6 brightness while the others stay at
            // 0.2. Even and odd worlds alternate between yellow and cyan tints.
            if (wn == CMGlobals.WorldCursor)
                yVal = 0.4f + Mathf.Sin(Time.time * 5) * 0.2f;

            GUI.color = ( (wn & 1) == 0) ? new Color(yVal, yVal, 0) : new Color(0, yVal, yVal);

            GUI.DrawTexture(r, LAZY.t2d_white32x32);

            GUI.depth += 10;
            GUI.color = Color.white;

            GUI.Label(r, string.Format("World {0}\n{1}", wn + 1, CMGlobals.WorldName(wn)), OurStyles.LABELCJ(11));

            GUI.depth -= 10;

            // An invisible button over the tile selects that world on click.
            if (GUI.Button(r, string.Empty, string.Empty))
            {
                CMGlobals.WorldCursor = wn;
            }
        }

        // Reset here so that a locked cursor row, or a locked world with no rows drawn, leaves the
        // level unplayable.
        LevelIsPlayable = false; // if cursor points to a level we havent yet got access to, then no play

        if (canAccessWorld)
        {
            GUI.color = Color.white;

            CMLevelScore lastLevelScore = null;

            // Every level is scored, not only the visible ones, so lastLevelScore holds the score
            // of the level just before i, even on a page's first row.
            for (int i = 0; i < CMLevelChoice.AllLevels.Count; i++)
            {
                CMLevelChoice levelChoice = CMLevelChoice.AllLevels[i];

                // Scores are kept per level and per world; the same level list is reused for every
                // world.
                CMLevelScore thisLevelScore = levelChoice.score(CMGlobals.WorldCursor);

                // Only rows on the current page are drawn; for example, page 2 shows indices 10 to
                // 14.
                if (i >= pageNo * levelsPerPage && i < pageNo * levelsPerPage + levelsPerPage)
                {
                    int pageOffset = i - pageNo * levelsPerPage;

                    r = MR.SR(0.05f, LevelListY + pageOffset * LevelListH / levelsPerPage, 0.9f, 0.09f);

                    GUI.depth -= 10;

                    GUI.color = ((pageOffset & 1) == 0) ? new Color(0.2f, 0.2f, 0.2f) : new Color(0, 0, 0);

                    Rect r2 = r; r2.x = 0; r2.width = Screen.width;

                    GUI.DrawTexture(r2, LAZY.t2d_white32x32);
                    GUI.depth += 10;

                  

                    if (ready && i == CMGlobals.LevelCursor)
                    {
                        // The cursor row's highlight colour swings by ±0.1 around its base.
                        float yVal = 0.1f* Mathf.Sin(Time.time * 5);
                        GUI.color = ((pageOffset & 1) == 0) ? new Color(0.2f + yVal, 0.4f + yVal, 0.4f + yVal) : new Color(0.4f + yVal, 0.2f + yVal, 0.4f + yVal);
                        GUI.depth += 1;
                        Rect r3 = r;
                        float margin = Screen.width * 0.01f;
                        r3.x = margin;
                        r3.y += margin;
                        r3.height -= margin * 2;
                        r3.width = Screen.width - margin * 2;
                        GUI.DrawTexture(r3, LAZY.t2d_white32x32);
                    }


                    r2 = r;

                    // Icons take 75% of the row height, centred vertically, and are laid right to
                    // left from the screen's right edge, iconGap apart.
                    float stuffSize = 0.75f;

                    r2.y += r2.height * (1 - stuffSize) * 0.5f;
                    r2.height *= stuffSize;

                    float iconSize = r2.height;
                    float iconGap = iconSize * 1.2f;

                    r2.x = Screen.width - iconGap;
                    r2.width = iconSize;

                    // A completed level shows three icons. The two bump awards are green when
                    // earned and black when not, and the completion icon is always green.
                    if (thisLevelScore.Completed)
                    {
                        if (i == CMGlobals.LevelCursor)
                            LevelIsPlayable = true;

                        GUI.color = (thisLevelScore.NoBumpPayload) ? Color.green : Color.black;
                        GUI.DrawTexture(r2, CMStarAwardTexture.Get(CMStarAwardType.NO_BUMP_PAYLOAD));

                        r2.x -= iconGap;
                        GUI.color = (thisLevelScore.NoBumpPlayer) ? Color.green : Color.black;
                        GUI.DrawTexture(r2, CMStarAwardTexture.Get(CMStarAwardType.NO_BUMP_PLAYER));
                        r2.x -= iconGap;
                        GUI.color = Color.green;
                        GUI.DrawTexture(r2, CMStarAwardTexture.Get(CMStarAwardType.COMPLETION));
                        r2.x -= iconGap;
                    }
                    else
                    {
                        // A level that is not completed shows one icon, in the third slot from the
                        // right, where the completion icon would be.
                        r2.x -= iconGap * 2;

                        Texture2D t = LAZY.t2d_cm_locked;

                        GUI.color = new Color(0.6f, 0.3f, 0.3f);

                        if (i == CMGlobals.LevelCursor)
                            LevelIsPlayable = false;


                        // A level opens when it is the first or when the level before it is
                        // completed. lastLevelScore is null only when i is 0, and the i == 0 test
                        // short-circuits before it is read.
                        if (i == 0 || lastLevelScore.Completed)
                        {
                            float ff = Mathf.Sin(Time.time * 10) * 0.5f + 0.5f;

                            GUI.color = Color.Lerp(Color.white, Color.gray, ff); // white/gray throb signalling newly unlocked...
                            t = LAZY.t2d_cm_new;
                            if (i == CMGlobals.LevelCursor)
                                LevelIsPlayable = true;
                        }


                        GUI.DrawTexture(r2, t);
                        r2.x += iconGap;

                    }

                    GUI.color = new Color(0.8f, 0.8f, 0.8f);
                    r2 = r;
                    r2.width = Screen.width * 0.5f;
                    // The row label shows the index, the level type and the display name.
                    GUI.Label(r2, string.Format("{0}:{1}:{2}", i, levelChoice.levelType, levelChoice.humanName), OurStyles.LABELLJ(10));

                    // A tap moves the cursor to this row. Tapping the already selected row again
                    // within half a second picks it, using the LevelIsPlayable value just set
                    // above for this same row, since the cursor must equal i.
                    if (ready)
                    if (GUI.Button(r, string.Empty, string.Empty))
                    {
                        if (CMGlobals.LevelCursor == i && Time.time - lastTapTime < 0.5f && LevelIsPlayable)
                        {
                            this.levelChoice = CMLevelChoice.AllLevels[i];
                        }
                        lastTapTime = Time.time;

                        CMGlobals.LevelCursor = i;
                    }
                }

                lastLevelScore = thisLevelScore;

            }
        }
        else // blocked world
        {
            r = MR.SR(0.05f, LevelListY, 0.9f,  LevelListH);
            GUI.Label(r, "WORLD LOCKED\n\nMust earn enough stars\nin the previous worlds\nto unlock this one!", OurStyles.LABELCJ(14));            
        }

        GUI.color = Color.white;
     
        // Applied after the rows, so it overrides their lock decisions for PLAY and the Return
        // key, but not for the double-tap check, which ran earlier in the pass.
        if (unlockAll) LevelIsPlayable = true;


        // One strip near the bottom is shared: previous page at the left, next page beside it, and
        // PLAY on the right.
        r = MR.SRS(0.0f, 0.87f, 0.0f, 0.12f);

        if (pageNo > 0)
        {
            r.x = Screen.width * 0.01f;
            r.width = Screen.width * 0.25f;

            if (GUI.Button(r, string.Empty, OurStyles.BUTTONBASE(14)))
            {
                pageNo--;                
            }

            GUI.matrix = Matrix4x4.identity;

            // A square the height of the button, centred horizontally in it, holds the arrow.
            Rect rotated = r; rotated.x += (rotated.width - rotated.height) / 2; rotated.width = rotated.height;
            // The up-arrow texture is turned -90 degrees to point left; the matrix is reset
            // afterwards so later drawing is not rotated.
            GUIUtility.RotateAroundPivot(-90, rotated.center);
            GUI.DrawTexture(rotated, LAZY.t2d_up_arrow);
        }


        GUI.matrix = Matrix4x4.identity;

        // The next-page button is hidden on the last page; with 3 pages it shows only on pages 0
        // and 1.
        if (pageNo < MaxPages -1)
        {

            r.x = Screen.width * 0.27f;
            r.width = Screen.width * 0.25f;

            if (GUI.Button(r, string.Empty, OurStyles.BUTTONBASE(14)))
            {
                pageNo++;
            }

            GUI.matrix = Matrix4x4.identity;

            Rect rotated = r; rotated.x += (rotated.width - rotated.height) / 2; rotated.width = rotated.height;
            // Turned +90 degrees so the up arrow points right.
            GUIUtility.RotateAroundPivot(90, rotated.center);
            GUI.DrawTexture(rotated, LAZY.t2d_up_arrow);
        }

        GUI.matrix = Matrix4x4.identity;

        // PLAY appears only once the list is ready, the cursor is in range and the cursor level is
        // playable in this pass.
        if (ready)
        if (CMGlobals.LevelCursor >= 0 && CMGlobals.LevelCursor < CMLevelChoice.AllLevels.Count && LevelIsPlayable)
        {
            r.x = Screen.width * 0.64f;
            r.width = Screen.width * 0.35f;

            if (GUI.Button(r, string.Empty, OurStyles.BUTTONBASE(20)))
            {
                levelChoice = CMLevelChoice.AllLevels[CMGlobals.LevelCursor];
            }

            UIEffects.Wiggle (r);
            GUI.Label(r, "PLAY!", OurStyles.LABELCJ(16));
            GUI.matrix = Matrix4x4.identity;
        }
    }

}
