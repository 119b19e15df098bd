/*
 * Watches a list of rescuees and trips once, on the first frame none of them remain. It then shows
 * a rotating success message, plays a voice line when STATE.AVS is set and, if doColorize is on,
 * fades the listed blocks to gray over about one second. Awake replaces both lists with empty
 * ones, so they must be filled afterwards. An empty RescueesToMonitor counts as everyone rescued
 * and trips on the first Update.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
// This little widget is designed to watch the rescuees, and colorize a set of blocks
// as soon as every rescuee has been picked up. Use it in the "Catch" level format
// to overwrite the generic ground flatte with something that tells the player
// the next step.


public class LevelColorizerFromRescuee : MonoBehaviour
{

    /// <summary>
    /// Static counters shared by every instance and scene, so successive trips cycle through the
    /// messages instead of repeating the first.
    /// </summary>
    private static int platform_cleared_rover = 0;
    private static string[] platform_cleared_strings = new string[]{ "Move onto the next area!", "Onwards!", "Platform cleared!", "Area cleared!", "Let's go now!", "Good to go!" };

    private static int all_employees_cleared_rover = 0;
    private static string[] all_employees_cleared_strings = new string[] { "Let's get everybody home now!", "Return to base!", "Let's get home now!", "That's everybody, let's go home!", "Be careful on the way home!" };


    public bool doColorize;
    public List<GameObject> BlocksToColorize;
    public List<RescueeController> RescueesToMonitor;

    public bool tripped;
    public float tripTimer;
    public Color firstColor;
    public Color targetColor;

    public void Awake()
    {
        name = "LevelColorizerFromRescuee";
        BlocksToColorize = new List<GameObject> ();
        RescueesToMonitor = new List<RescueeController> ();

        tripped = false;
        tripTimer = 1.0f;

        targetColor = Color.gray;
    }

    private void StartInitialBlockColorization()
    {
        if ( doColorize == false )
        {
            return;
        }

        if (BlocksToColorize.Count > 0)
        {
            // Only the first block's color is sampled and every block fades from it, so a block
            // starting in another color jumps to it on the first fade frame.
            firstColor = BlocksToColorize[0].GetComponent<Renderer> ().material.color;
        }
    }

	void Start ()
    {
        StartInitialBlockColorization();
	}

    IEnumerator PlaySuccessfulVoice()
    {
        if ( STATE.AVS != null )
        {
            yield return new WaitForSeconds(0.5f);
            AUDIO.PlayRandom(STATE.AVS.ReadyForDeparure);
        }
    }

    IEnumerator EndOfLevelNotifications()
    {
        // Modulo keeps the index in range; with six strings, the seventh trip (counter 6) shows
        // entry 0 again.
        SlidingMessage.Create( platform_cleared_strings[ platform_cleared_rover % platform_cleared_strings.Length ] );
        platform_cleared_rover += 1;
        yield return new WaitForSeconds(0.8f);
        // Checked after the 0.8 s wait, so the second message appears only if everybody is
        // reported rescued by then.
        if( RescueeFactory.EverybodyHasBeenRescued == true )
        {
            SlidingMessage.Create( all_employees_cleared_strings[ all_employees_cleared_rover % all_employees_cleared_strings.Length ] );
            all_employees_cleared_rover += 1;
        }
    }

    private void UpdateCheckRescueesRescued()
    {
        if( tripped == true )
        {
            return;
        }
        bool rescuees_left = false;
        foreach( var r in RescueesToMonitor )
        {
            // Unity's == reports a destroyed rescuee as null, so one whose object was destroyed
            // counts as gone; the list itself is never pruned.
            if( r != null )
            {
                rescuees_left = true;
            }
        }

        if( rescuees_left == false )
        {
            // tripped makes this one-shot. Setting tripTimer to 0 starts the fade; Awake set it to
            // 1 so that no fading runs before the trip.
            tripped = true;
            tripTimer = 0.0f;

            StartCoroutine( EndOfLevelNotifications() );
            StartCoroutine( PlaySuccessfulVoice () );
        }
    }

    private void UpdateColorizeBlocks()
    {
        if ( doColorize == false )
        {
            return;
        }

        if ( tripped == true )
        {
            // Lerp clamps t to 0..1, so the frame that pushes tripTimer past 1 lands exactly on
            // targetColor and the next frame returns here; at 60 fps that is about 60 fade frames.
            if( tripTimer >= 1.0f )
            {
                return;
            }

            tripTimer += Time.deltaTime;
            foreach( var g in BlocksToColorize )
            {
                // Reading .material gives each renderer its own material instance, so only these
                // blocks change, not others sharing the asset.
                g.GetComponent<Renderer>().material.color = Color.Lerp(firstColor, targetColor, tripTimer);
            }

            return;
        }

    }
       

    void Update ()
    {
        UpdateCheckRescueesRescued();
        UpdateColorizeBlocks();
	}
}
