/*
 * Shows the static build stamp as a small gray label; AppEventLogger also sends this string as
 * builddate.
 */
using UnityEngine;

public class BuildDate : MonoBehaviour
{
    public static string s_BuildDate = "20160616-1723";

    void OnGUI()
    {
        GUI.color = Color.gray;
        GUI.Label(MR.SR(0.01f,0.95f,0.4f,0.04f), s_BuildDate, OurStyles.LABELLJ(12));
    }
}
