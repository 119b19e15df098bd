/*
 * Tracks mission progress. Every frame Update recounts RescueeFactory.MasterRescueeList: live
 * controllers count as needing rescue and get a green radar blip, and destroyed ones count as
 * aboard. Both totals are written back to the factory. While the player is alive, OnGUI shows the
 * mission time and then one of three things: a flashing RETURN TO BASE that alternates with a
 * home-base blip, a pulsing prompt, or the aboard and remaining counts.
 */
using UnityEngine;

public class RescueeOverallGoalController : MonoBehaviour
{
    //(blink employee count mode)
    public static bool BlinkEmployeeCount;	//<--helpful in TUTORIAL mode

    public Vector3 HomeBasePosition;

    void Update()
    {
        int needingRescue=0;
        int aboard=0;

        //#master-rescuee-list
        foreach(RescueeController rc in RescueeFactory.MasterRescueeList)
        {
            // Unity's bool test on a destroyed component is false, so a rescuee whose controller
            // has removed itself counts as aboard.
            if(rc) {
                needingRescue++;
                // The blip sits 2 units above the rescuee.
                RadarSystem.AddBlip(rc.transform.position+Vector3.up*2,Color.green);
            }
            else   aboard++;
        }

        RescueeFactory.StatisticsRescueesNeedingRescue=needingRescue;
        RescueeFactory.StatisticsRescueesAboard=aboard;
    }

    void OnGUI()
    {
        GUI.color=Color.cyan;
        GUI.Label(MR.SRR(
                0.79f,0.01f, 0.2f,0.08f),
            string.Format("Mission\nTime:{0:0.0}s",STATE.MissionElapsedTime),
            OurStyles.LABELCJ(12));
        GUI.color=Color.white;

       	if(STATE.YouAreDead==false)
        {
            Rect zts=MR.SRR(0.79f,0.09f, 0.2f,0.08f);
            if(RescueeFactory.EverybodyHasBeenRescued) {

                //(if everyone has been rescued, flash RETURN TO BASE INSTEAD)
                if(Time.time-Mathf.Floor(Time.time)>0.5f)
                {
                    GUI.color=Color.yellow;
                    GUI.Label(zts, "RETURN\nTO BASE", OurStyles.LABELCJ(12));
                }
                else
                {
                    //(add homebase blip)
                    RadarSystem.AddBlip(HomeBasePosition,Color.yellow);
                }
            }
            else if(BlinkEmployeeCount)
            {
                GUI.color=UIEffects.PulseBlackToWhite(5);
                GUI.Label(zts, "Go Rescue\nEmployees!!", OurStyles.LABELCJ(12));
            }
            else {
				// For example, 3 aboard and 2 remaining reads Employees: 3 - 2.
				GUI.Label(zts,
                    "Employees:\n"
                    +RescueeFactory.StatisticsRescueesAboard
                    +" - "
                    +RescueeFactory.StatisticsRescueesNeedingRescue
                    ,OurStyles.LABELCJ(12));
            }
        }

    }
}
