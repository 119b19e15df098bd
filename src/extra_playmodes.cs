/*
 * Offers a choice between Critical Mass and Combat mode, by on-screen buttons or, when a keyboard
 * exists, by keys. Each choice resets sliding messages, plays the accept sound and loads that
 * mode's menu level. When Combat mode is disabled in the product configuration, Start jumps
 * straight to Critical Mass instead.
 */
using UnityEngine;

/// <summary>
/// Let user pick between play modes: Critical Mass or Combat
/// </summary>
public class extra_playmodes : MonoBehaviour
{
    public const string s_CriticalMassGameMenu = "criticalmass_gamemenu";
    public const string s_CombatModeGameMenu = "combat_newgame";

    private Escape esc = null;
    private MOTDStrings motd = null;
    private SlidingMessage smCombatMode = null;

    private void DoPlayCriticalMass()
    {
        SlidingMessage.Reset();
        AUDIO.PlayAccept();
        Application.LoadLevel(extra_playmodes.s_CriticalMassGameMenu);
    }

    private void DoPlayCombatMode()
    {
        SlidingMessage.Reset();
        AUDIO.PlayAccept();
        Application.LoadLevel(extra_playmodes.s_CombatModeGameMenu);
    }

    // Use this for initialization
    void Start()
    {
        if (ProductConfiguration.EnableCombatMode == false)
        {
            DoPlayCriticalMass();
            Destroy(this);
            return;
        }

        motd = gameObject.AddComponent<MOTDStrings>();
        
        esc = gameObject.AddComponent<Escape>();
        esc.NeedConfirmation = false;
    }

    void Update()
    {
        if (configure.Instance.hasKB)
        {
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Alpha1))
            {
                DoPlayCriticalMass();
            }

            if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                DoPlayCombatMode();
            }
        }
    }
	
    void OnGUI()
    {
        Rect r = MR.SR(0.2f, 0.08f, 0.6f, 0.08f);
        GUI.Label(r, "Extra Play Modes", 
            OurStyles.LABELCJ(14));

        // CRITICAL MASS
        r = MR.SR(0.20F, 0.30F, 0.60F, 0.10F);

        int fontSize = 20;
        float yinc = r.height * 1.2F;
        // Each choice is drawn twice over the same rect: a text-less BUTTONBASE button that
        // handles the click, then a LABELCJ-styled button whose result is ignored and which only
        // draws the caption.
        if (GUI.Button(r, "", OurStyles.BUTTONBASE(fontSize)))
        {
            DoPlayCriticalMass();
        }
        GUI.Button(r, "CRITICAL MASS",
            OurStyles.LABELCJ(fontSize));

        GUI.matrix = Matrix4x4.identity;

        r.y += yinc;

        //
        // COMBAT MODE
        //
        r.y += yinc * 0.5F;

        // A locked combat button is still drawn, tinted with STATE.ColorLocked, and the tint stays
        // on until GUI.color is reset to white after the button.
        if (ProductConfiguration.UnlockCombatMode == false)
        {
            GUI.color = STATE.ColorLocked;
        }

        // Once a locked click stores its message in smCombatMode, this check fails and the combat
        // button is no longer drawn.
        if (null == smCombatMode)
        {
            if (GUI.Button(r, "", OurStyles.BUTTONBASE(fontSize)))
            {
                if (ProductConfiguration.UnlockCombatMode)
                {
                    // Normal, all good
                    DoPlayCombatMode();
                }
                else
                {
                    AppEventHelper.ExtraPlaymodesCockblockCombatMode();
                    SlidingMessage.Reset();
                    smCombatMode = SlidingMessage.CreateInfo(string.Format("This mode is still locked! You need to\nplay other modes a bit more! ({0})",
                        ProductConfiguration.CombatModeUnlockProgress()));
                    smCombatMode.SetYPosition(r.y + r.height * 0.5f);
                    smCombatMode.SetDwellTime(3);
                }
            }
            GUI.Button(r, "COMBAT MODE",
                OurStyles.LABELCJ(fontSize));

            GUI.matrix = Matrix4x4.identity;
        }

        r.y += yinc;
        r.y += yinc * 0.5F;
        GUI.color = Color.white;

        // The message-of-the-day rect lands below both buttons. Starting from y0, combat sits at
        // y0 + 1.5 × yinc and this rect at y0 + 3 × yinc, where yinc is 1.2 button heights.
        motd.r0 = r;
    }
}
