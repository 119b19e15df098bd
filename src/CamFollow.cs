/*
 * Follows STATE.goPlayer with exponential smoothing each physics step. The target offset starts
 * from the base offset, adds a speed pullback, then adds a look-away pullback or divides by a
 * landed zoom-in. Update keeps the shake countdown and timeYouveBeenLanded, the latter held
 * between 0 and 5 seconds. Without the camera anchor the camera centers on the ship and rolls with
 * it; with it, the fixed Rotation is applied. ShakeThisCamera is static, so one call shakes every
 * instance.
 */
using System;
using UnityEngine;

public class CamFollow : CamControllerGeneric
{
    // be less zoomed out if player is landed
    private const float YouAreLandedZoomInFactor = 0.5f;

    private const float LookingAwayPullback = 70f;
    private static float ShakeTimerOriginal;

    public static float ShakeTimer;
    public static float ShakeAmount;

    private float rollAngle;
    private const float rollSnappiness =2f;

	public static void ShakeThisCamera(float timer, float amount)
	{
        ShakeTimer = timer;
		ShakeAmount = amount;
		ShakeTimerOriginal = timer;
	}

	
	void Start()
	{
        LookAway.LookAwayOffset = Vector3.zero;

		ShakeThisCamera(0.0f, 0.0f);

        if(!SETTINGS.EnableCameraAnchor)  gameObject.AddComponent<AttitudeIndicator>();

        rollAngle = 0.0f;
    }

    void Update()
    {
        if (ShakeTimer > 0)
        {
            ShakeTimer -= Time.deltaTime;

            if (ShakeTimer < 0)
            {
                ShakeTimer = 0;
            }
        }

        // update time youve been landed
        if (STATE.YouAreLanded)
        {
            // Landed time drains at the same rate once airborne, so the zoom eases back out
            // instead of snapping.
            timeYouveBeenLanded += Time.deltaTime;
        }
        else
        {
            timeYouveBeenLanded -= Time.deltaTime;
        }

        if (timeYouveBeenLanded < 0.0f)
        {
            timeYouveBeenLanded = 0.0f;
        }

        // do not do longer zoom than 5 seconds
        if (timeYouveBeenLanded >= 5.0f)
        {
            timeYouveBeenLanded = 5.0f;
        }
        }

	private bool SignX;
	private bool SignY;

    void FixedUpdate()
    {
        if (snappiness < 0.1f)
        {
            snappiness = 0.1f;
        }

        Transform follow_me = null;

        if (STATE.goPlayer)
        {
            follow_me = STATE.goPlayer.transform;
        }

        if (follow_me != null)
        {
            Vector3 ox = offset;
            // Speed above 5 pulls the camera back 5 units per extra unit of speed, e.g. at speed 9
            // z moves by -20.
            float bufferDistance = 5.0f;

            // if the ship is moving more than this speed, add to the desired distance here
            Rigidbody goPlayerRB = STATE.goPlayer.GetComponent<Rigidbody>();
            if (goPlayerRB != null)
            {
                if (goPlayerRB.velocity.magnitude > bufferDistance)
                {
                    ox +=  new Vector3(0, 0, -5f * (goPlayerRB.velocity.magnitude - bufferDistance));
                }
            }

            if (LookAway.IsLookingAway)
            {
                ox += Vector3.back * LookingAwayPullback;
            }
            else
            {
                // Dividing by 1 + 0.5t zooms in while landed; at the 5-second cap an offset z of
                // -30 becomes about -8.6.
                ox = ox / (1.0f + timeYouveBeenLanded*YouAreLandedZoomInFactor);
            }


            if (!SETTINGS.EnableCameraAnchor)
            {
                ox.x = 0.0f;
                ox.y = 0.0f;
            }

            if(this.disableTempOffset)
            {
                // This discards the speed, look-away and landed adjustments and the anchor
                // zeroing, leaving the raw offset.
                ox = offset;
            }

            // Exponential smoothing: each step moves snappiness of the way to the target, which
            // includes LookAwayOffset.
            transform.position = snappiness * (follow_me.position + ox + LookAway.LookAwayOffset) + (1.0f - snappiness) * transform.position;

            //follow the ship's z rotation
            if (!SETTINGS.EnableCameraAnchor)
            {
                float shipZRotation = follow_me.rotation.eulerAngles.z;
                // LerpAngle takes the short way around, so going from 350 to 10 degrees turns 20
                // degrees, not 340.
                rollAngle = Mathf.LerpAngle( rollAngle, shipZRotation, Time.deltaTime * rollSnappiness);
                transform.rotation = Quaternion.Euler(0.0f, 0.0f, rollAngle);
            }
            else
            {
                // keep the static counter rotation set in init
                transform.localRotation = Rotation;
            }
        }

		
        // The ShakeTimerOriginal check also keeps the division below from dividing by zero.
        if (ShakeTimer > 0 && ShakeTimerOriginal > 0)
        {
            // Integer Range(0, 5) yields 0 to 4, so each axis flips sign with probability 4/5.
            if (UnityEngine.Random.Range(0, 5) != 0)
            {
                SignX = !SignX;
            }
            if (UnityEngine.Random.Range(0, 5) != 0)
            {
                SignY = !SignY;
            }

            // Each axis moves up to ShakeAmount times the fraction of shake time left, e.g. amount
            // 2 with half the time left gives at most 1 unit.
            transform.position = transform.position + 
                                    new Vector3((SignX ? -1 : 1) * ((UnityEngine.Random.Range(0.0f, 1.0f)) * ShakeTimer *
                                      ShakeAmount) / ShakeTimerOriginal,
                                      (SignY ? -1 : 1) * ((UnityEngine.Random.Range(0.0f, 1.0f)) * ShakeTimer *
                                      ShakeAmount) / ShakeTimerOriginal, 0.0f);
        }
    }
}
