/*
 * Runs one rescuee as a coroutine started from Start. Every frame it pins z to
 * RescueeFactory.RescueeNominalZ. Once the player has been landed for at least a second and stands
 * within xLeftLimit to xRightLimit, the rescuee runs toward the player. At boarding distance it
 * chirps, hands its GameObject to a tween toward the ship and destroys this controller. Otherwise
 * it wanders between the limits, turning back near either edge and choosing a new direction or a
 * wave every few seconds.
 */
using UnityEngine;
using System.Collections;

public class RescueeController : MonoBehaviour
{
    //#grounded-rescuees
    const float xVelocityWalkAround=1;
    const float xVelocityRunToPlayer=2;
    const float xProximityRequiredForBoarding=0.25f;

    //move over here
    public const string s_speed="speed";
    const string s_wave="wave";

    public float xLeftLimit;
    public float xRightLimit;

    /// <summary>
    /// Maps facing to a Y angle: -1 gives 270, +1 gives 90 and 0 gives 180. The angle is returned
    /// so the boarding tween can reuse it.
    /// </summary>
    float SetFacing(int facing)
    {
        float yrot=0;
        if(facing<0) yrot=270;
        if(facing>0) yrot=90;
        if(facing==0) yrot=180;
        transform.rotation=Quaternion.Euler(0,yrot,0);
        return yrot;
    }

    IEnumerator Start()
    {
        Animator syntyAtor=gameObject.GetComponent<Animator>();
        float timer=0;
        int facing=0;

        while(true)
        {
            // Yielding first makes each pass run once per frame, starting the frame after Start.
            yield return null;
            timer+=Time.deltaTime;

            // Moves z onto the nominal value: z -2.5 minus a 0.5 offset gives -3.
            transform.position+=Vector3.back*(transform.position.z-RescueeFactory.RescueeNominalZ);

            // Approach only begins once the player has been landed for at least one second.
            if(STATE.goPlayer!=null && STATE.YouAreLandedTime>=1)
            {
                if(STATE.goPlayer.transform.position.x>=xLeftLimit)
                {
                    if(STATE.goPlayer.transform.position.x<=xRightLimit)
                    {
                        //suppress wandering about if they are near the player and approachable
                        if(transform.position.x>(STATE.goPlayer.transform.position.x+xProximityRequiredForBoarding))
                        {
                            //run leftward
                            facing=-1;
                            SetFacing(facing);
                            syntyAtor.SetFloat(s_speed,xVelocityRunToPlayer);
                        }
                        else if(transform.position.x<(STATE.goPlayer.transform.position.x-xProximityRequiredForBoarding))
                        {
                            //run rightward
                            facing=1;
                            SetFacing(facing);
                            syntyAtor.SetFloat(s_speed,xVelocityRunToPlayer);
                        }
                        else
                        {
                            AUDIO.PlayBoardingChirp();
                            syntyAtor.SetFloat(s_speed,0);
                            TweenPositionAndScaleAndDestroy.Attach(
                                this.gameObject,
                                STATE.goPlayer.transform,
                                Vector3.back*2,
                                Vector3.one*0.2f,
                                SetFacing(facing),  //(i can play with this number to make them look different directions)
                                0,
                                0.5f);
                            // Only the controller is removed and the GameObject stays for the
                            // tween. The destroyed entry in MasterRescueeList then tests false,
                            // which RescueeOverallGoalController counts as aboard.
                            Destroy(this);
                            yield break;
                        }
                        //(once the player is near enough that the rescuee is running towards the ship, fall through the rest of the routine until they are AFAR)
                        //(fall-through means don't allow it to walk around a bit)
                        continue;
                    }
                }
            }


            // Within 1.5 units of either limit the rescuee turns inward and the wander timer
            // restarts.
            if(transform.position.x<=xLeftLimit+1.5f)
            {
                facing=1;
                SetFacing(facing);
                syntyAtor.SetFloat(s_speed,xVelocityWalkAround);
                timer=0;
            }
            if(transform.position.x>=xRightLimit-1.5f)
            {
                facing=-1;
                SetFacing(facing);
                syntyAtor.SetFloat(s_speed,xVelocityWalkAround);
                timer=0;
            }
            // The threshold is redrawn every frame between 2 and 5 seconds, and the change happens
            // on the first frame the timer passes that frame's draw.
            if(timer>=Random.Range(2f,5f))
            {
                timer=0;
                // The integer Range excludes its maximum, giving -1, 0 or 1.
                facing=Random.Range(-1,2);
                switch(facing)
                {
                    case -1:
                    case 1:
                        syntyAtor.SetFloat(s_speed,xVelocityWalkAround);
                        break;
                    // Facing 0 stops the rescuee, turns it to 180 and plays the wave.
                    case 0:
                        syntyAtor.SetFloat(s_speed,0);
                        syntyAtor.SetTrigger(s_wave);
                        break;
                }

                SetFacing(facing);
            }
        }



    }
}
