/*
 * Reports to STATE each collision with a landable-tagged object, both on entry and on every
 * physics step while contact lasts.
 */
using UnityEngine;

public class LandingGearSensor : MonoBehaviour
{

    private void CheckThisCollision(Collision c)
    {
        if (c.gameObject.tag == "landable")
        {
            STATE.LandingGearTouched(c.gameObject);

        }
    }

    void OnCollisionEnter(Collision c)
    {
        CheckThisCollision(c);
    }
    void OnCollisionStay(Collision c)
    {
        CheckThisCollision(c);
    }


}
