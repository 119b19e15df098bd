/*
 * LandedUpon activates EnableThese, then deactivates DisableThese, so an object in both ends
 * inactive. It then destroys this component.
 */
using UnityEngine;

public class LandedUponEnableDisable : LandedUpon000
{

    public GameObject[] EnableThese;
    public GameObject[] DisableThese;


    public override void LandedUpon( GameObject owner )
    {
        foreach( var o in EnableThese )
        {
            o.SetActive(true);
        }
        foreach( var o in DisableThese )
        {
            o.SetActive(false);
        }
        Destroy(this);
    }
}
