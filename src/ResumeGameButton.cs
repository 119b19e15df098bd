/*
 * Pause overlay. When Time.timeScale is effectively zero, OnGUI draws the sound controls, the
 * flip-controls option if enabled, and a wiggling RESUME GAME button that sets timeScale back to
 * 1.
 */
using UnityEngine;

public class ResumeGameButton : MonoBehaviour
{
    //  this GUI /resume game/ button
    public bool EnableFlipControlsButton;

    void OnGUI()
    {
        //if paused...
        if(Time.timeScale<0.001f)
        {
            GUI.depth=100;
            options.OnGUI_SoundControls(MR.SR(0.2f,0.5f,0.6f,0.1f));

            if(EnableFlipControlsButton)
            {

                options.OnGUI_FlipControls(MR.SR(0.2f,0.65f,0.6f,0.1f),SETTINGS.EngineCount);
            }


            //(clickable item)
            GUI.depth++;
            int fsize=16;
            Rect btn=MR.SR(0.2f,0.35f,0.6f,0.1f);
            // The button has no caption; the label drawn afterward on the same rect supplies its
            // text.
            if(GUI.Button(btn,"",OurStyles.BUTTONBASE(fsize)))
            {
                Time.timeScale=1f;
            }

            //(pretty)
            UIEffects.Wiggle(btn);

            GUI.depth++;
            GUI.Label(btn, "RESUME GAME", OurStyles.LABELCJ(fsize));
        }
    }
}
