/*
 * Shows a dashboard warning button that slides in from the right edge while a warning is active,
 * blinks it red, and makes the player explode if it is not acknowledged in time. SetWarning starts
 * a warning by rolling a random button face and a seconds threshold and sliding two alert messages
 * in. Update then adds frame time to STATE.WarningTimerTime and calls STATE.YouExplode once that
 * passes the threshold. Clicking the button, or pressing Return, W or Tab, runs
 * AcknowledgeProblem, which clears the warning and cures all damage jets.
 */
using UnityEngine;
using System.Collections;

public class WarningIndicatorController : MonoBehaviour {

    private Texture2D t2d_button_right_black = null;
    private Texture2D t2d_button_right_red = null;

    // Rotate randomly among these...
    private System.Collections.Generic.List<Texture2D> t2d_buttons = null;
    private int whichButton = 0;
    private Rect r_warning1;
    /// <summary>
    /// Static, so every instance shares one flag; Awake clears it so a newly loaded indicator does
    /// not inherit an active warning.
    /// </summary>
    private static bool warning1 = false;
    private float howSoon;

    // Use this for initialization
    void Awake()
    {
        warning1 = false;
    }

    IEnumerator WarningSequenceText()
    {
        SlidingMessage.Create("Damage Control Alert!", Color.red);
        yield return new WaitForSeconds(0.6f);
        SlidingMessage.Create("Acknowledge To Reset!", Color.yellow);
        yield return new WaitForSeconds(0.6f);
    }

    public void SetWarning(bool w)
    {
        // Only a rising edge, from off to a request for on, rolls a new button and threshold and
        // plays the alert text; repeated SetWarning(true) calls keep the current roll. This branch
        // reads t2d_buttons, so Start must have filled the list first.
        if (w && !warning1)
        {
            whichButton = UnityEngine.Random.Range(0, t2d_buttons.Count);
            // Each warning rolls its threshold once: 5 to 99 s, or 15 to 99 on difficulty 0.
            howSoon = UnityEngine.Random.Range(5, 100);

            if (SETTINGS.Impulse1Difficulty == Impulse1DifficultyType.CASUAL)
                howSoon = UnityEngine.Random.Range(15, 100);
            StartCoroutine(WarningSequenceText());
        }
        warning1 = w;
        AUDIO.SetWarning(warning1);
    }

    public bool GetWarning()
    {
        return warning1;
    }

    // Use this for initialization
    void Start()
    {
        SetWarning(false);

        t2d_button_right_black = Resources.Load<Texture2D>("Textures/dashboard/button_right_black");
        t2d_button_right_red = Resources.Load<Texture2D>("Textures/dashboard/button_right_red");

        t2d_buttons = new System.Collections.Generic.List<Texture2D>();
        // Working
        t2d_buttons.Add(Resources.Load<Texture2D>("Textures/dashboard/button1white"));
        t2d_buttons.Add(Resources.Load<Texture2D>("Textures/dashboard/button2white"));
        t2d_buttons.Add(Resources.Load<Texture2D>("Textures/dashboard/button3white"));
        t2d_buttons.Add(Resources.Load<Texture2D>("Textures/dashboard/button4white"));

        r_warning1.x = Screen.width; // Offscreen
    }

    int lastCoinAmount = 0;
    // Update is called once per frame
    void Update()
    {
        if (STATE.goPlayer == null)
            return;

        // Setup but don't draw
        float w = 0.18F * Screen.width;
        // finalx is the slide target: the screen width (offscreen) when idle, or one button width
        // in from the right edge while warned. Each frame the rect moves halfway to it, so on a
        // 1000 px screen (w = 180, target 820) x goes 1000, 910, 865, 842.5 and settles near 820.
        float finalx = Screen.width;
        // Only shows while we have warnings
        if (warning1)
        {
            STATE.WarningTimerTime += Time.deltaTime;
            if (STATE.WarningTimerTime > howSoon)
            {
                STATE.YouExplode();
            }

            finalx = Screen.width - w;
        }

        // x = 0.70 * width fully acquired and shown
        // x = width, offscreen to view, until warned
        // but setup anyway
        r_warning1.x = (r_warning1.x + finalx) / 2.0f;
        r_warning1.y = 0.30F * Screen.height;
        r_warning1.width = w;
        r_warning1.height = w;

        // Check for additional keypress
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.Tab))
        {
            AcknowledgeProblem();
        }
    }

    private void AcknowledgeProblem()
    {
        SetWarning(false);
        DamageManager.CureAllDamageJets();
    }

    void OnGUI()
    {
        if (STATE.YouAreDead)
        {
            return;
        }

        Texture2D t2d = t2d_button_right_black;
        if (warning1)
        {
            // Multiplying time by 4 and truncating flips parity every quarter second, so the
            // button alternates red and black every 0.25 s; at 0.3 s the value is 1, odd, so it is
            // red.
            if ((((int)(Time.timeSinceLevelLoad * 4)) & 1) != 0)
            {
                // Alert!
                if (configure.Instance.PC)
                {
                    GUI.color = Color.red;
                    GUI.Label(MR.SR(0.30F, 0.00F, 0.40F, 0.05F), "Press TAB to RESET FAULT!", OurStyles.LABELCJ(16));
                }
                t2d = t2d_button_right_red;
            }
        }

        GUI.color = Color.white;
        GUI.DrawTexture(r_warning1, t2d);
        // The actual button
        if (GUI.Button(r_warning1, t2d_buttons[whichButton], ""))
        {
            // Pressed, reset
            this.AcknowledgeProblem();
        }
    }
}
