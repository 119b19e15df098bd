/*
 * Static registry of rescuees. ClearRescueeList resets the list and counters. MakeRescuee spawns a
 * worker prefab, attaches a RescueeController, names it and registers it. The two properties
 * derive mission status from the counters. The list starts null, so ClearRescueeList has to run
 * before MakeRescuee.
 */
using UnityEngine;
using System.Collections.Generic;

public class RescueeFactory
{
    public const float RescueeNominalZ=-3;
    public static int RescueeIndex;
    public static List<RescueeController> MasterRescueeList;
    public static int StatisticsRescueesNeedingRescue;	//<--bunched together factories
    public static int StatisticsRescueesAboard;			//<--bunched together factories

    public static bool EverybodyHasBeenRescued
    {
        get
        {
            // True only when nobody is left and at least one person was boarded, so a level with
            // no rescuees never reports success.
            return StatisticsRescueesNeedingRescue==0 && StatisticsRescueesAboard>0;
        }
    }
    public static bool NobodyHasBeenRescued
    {
        get
        {
            return StatisticsRescueesAboard<=0;
        }
    }

    //something like components clear fresh
    public static void ClearRescueeList()
    {
        MasterRescueeList=new List<RescueeController>();
        RescueeFactory.StatisticsRescueesNeedingRescue=0;
        RescueeFactory.StatisticsRescueesAboard=0;
    }

    public static RescueeController MakeRescuee()
    {
        //(#rescuee added here because i dont make the person, the body of the person is associated with the rescuecontroller controller)
        string path="Prefabs/Synty/Roadworker_prefab";
        // Range(0,6) yields 0 to 5, so inside the Christmas window about one in six rescuees uses
        // the holiday prefab.
        if(SEASONAL.IsChristmas() && Random.Range(0,6)==0)
        {
            path="Prefabs/Synty/Roadworker_xmas_prefab";
        }
        GameObject go=Object.Instantiate(
            Resources.Load<GameObject>(path)) as GameObject;
        go.transform.localPosition=Vector3.zero;
        go.transform.localScale=Vector3.one*0.4f;
        RescueeController rc=go.AddComponent<RescueeController>();
        // ClearRescueeList leaves this index alone, so rescuee names keep counting up across
        // clears.
        RescueeIndex++;

        rc.name="Rescuee"+RescueeIndex;
        MasterRescueeList.Add(rc);
        // RescueeOverallGoalController.Update overwrites this counter with its own recount.
        RescueeFactory.StatisticsRescueesNeedingRescue+=1;
        return rc;
    }
}
