/*
 * Places a goal: Create makes a new GameObject at the given position and instantiates the CMGoal1
 * prefab from Resources as its child at zero local offset. While EnableRadarBlip is set, Update
 * adds a green radar blip at the object's position every frame.
 */
using UnityEngine;

public class CMGoalController : MonoBehaviour
{
    #region CONSTANTS
    #endregion

    #region STATIC DATA MEMBERS
    #endregion

    #region INSPECTOR SET-
    public bool EnableRadarBlip = false;
    #endregion

    #region EXTERNALLY SET
    #endregion

    #region SYSTEM
    #endregion

    #region INSPECTOR HELPERS
    public static CMGoalController Create(Vector3 position)
    {
        CMGoalController cm = new GameObject("CMGoalController.Create();").AddComponent<CMGoalController>();
        
        cm.transform.position = position;
        GameObject goal = Object.Instantiate(Resources.Load<GameObject>("CM/Prefabs/CMGoal1")) as GameObject;
        goal.transform.SetParent(cm.transform);
        goal.transform.localPosition = Vector3.zero;
        return cm;
    }    

    void Update()
    {
        if (EnableRadarBlip)
            RadarSystem.AddBlip(transform.position,Color.green);
    }

    #endregion

}
