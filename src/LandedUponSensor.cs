/*
 * Fires this object's landing response once something has touched it on every physics step for a
 * full second. NotifyLandedUpon marks contact for the current step. FixedUpdate adds the step time
 * while contact was marked and resets the timer to zero after any step without it, e.g. with 0.02
 * s steps about 50 straight steps are needed.
 */
using UnityEngine;


public class LandedUponSensor : MonoBehaviour
{
    private const float RequisiteDwellTime = 1f;
    public LandedUponPreset preset;

    private float timer;
    private bool activeThisFrame;

    private void FixedUpdate()
    {
        if( activeThisFrame == true )
        {
            timer += Time.deltaTime;
            activeThisFrame = false;
        }
        else
        {
            timer = 0.0f;
        }
        activeThisFrame = false;
    }

    public void NotifyLandedUpon(GameObject lander)
    {
        activeThisFrame = true;

        if ( timer >= RequisiteDwellTime )
        {
            // See if there's some interesting behavior here.
            switch ( preset )
            {
                case LandedUponPreset.NO_PRESET:
                    break;

                case LandedUponPreset.COMBAT_COMPLETE:
                    Application.LoadLevel( "combat_afteractionreport" );
                    Destroy(this);
                    break;

                case LandedUponPreset.REFUEL:
                    Application.LoadLevel( "combat_afteractionreport" );
                    Destroy(this);
                    break;
            }

            // Runs even after a preset requests a scene load, since the switch only breaks.
            LandedUpon000[] lups = gameObject.GetComponents<LandedUpon000>();
            foreach( var l in lups )
            {
                l.LandedUpon( lander );
            }

            Destroy(this);
        }
    }


}
