/*
 * Shows a failure notice on screen. Attach creates a new GameObject that carries this component
 * and the given message, and OnGUI then draws a fixed heading with the message below it.
 */
using UnityEngine;

public class OverlayErrorMessage : MonoBehaviour
{
    //yer problem object
    public string message;

    public static OverlayErrorMessage Attach(string message)
    {
        OverlayErrorMessage self=new GameObject("OverlayErrorMessage.Attach();").AddComponent<OverlayErrorMessage>();
        self.message=message;
        return self;
    }

    void OnGUI()
    {
        Rect r=MR.SR(0.1f,0.3f,0.8f,0.6f);
        GUI.Label(r,"Sorry Houston, we have a problem.",OurStyles.LABELULX(12));
        //(fail message)
        if(message!=null)
        {
            // Moves the same rect down by 0.08 of MR.H so the message sits under the heading; a
            // null message leaves only the heading.
            r.y+=MR.H*0.08f;
            GUI.Label(r,message,OurStyles.LABELULX(12));
        }
    }
}
