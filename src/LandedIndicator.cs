/*
 * Each GUI pass draws a LANDED label in r_Landed: gray by default, green when landed, and red on
 * warning or death, which overrides green.
 */
using UnityEngine;



public class LandedIndicator : MonoBehaviour
{


    public static Rect r_Landed;

    void OnGUI()
    {
        GUI.color = Color.gray;
        if (STATE.YouAreLanded)
        {
            GUI.color = Color.green;
        }

        if (STATE.GetWicWarning() || STATE.YouAreDead )
        {
            GUI.color = Color.red;
        }

        GUI.Label(r_Landed, "* LANDED *", OurStyles.LABELCJ(12));
     }
}
