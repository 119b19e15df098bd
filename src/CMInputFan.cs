/*
 * Turns presses in the lower half of the screen into a direction and a power, written to
 * Impulse1UIButtons every frame, and draws the fan and a power bar. Start sizes the rectangles
 * from the screen size and shortens the radar rectangle by the fan's height. Update clears the
 * outputs and then passes each press to ProcessTouch, so the last press processed wins. OnGUI
 * draws the bar wherever ProcessTouch left it.
 */
using UnityEngine;

public class CMInputFan : MonoBehaviour 
{
    Texture2D t2d_inputfan;
    Texture2D t2d_powerbar;
    Rect r_visible, r_touchable, r_powerbar;
    // Use this for initialization
    void Start () 
    {
        t2d_inputfan = Resources.Load("Textures/makeinputfan/makeinputfan2_gradient") as Texture2D;
        r_visible = new Rect(0,0, Screen.width, Screen.width * 0.25f);

        r_touchable = new Rect(Screen.width * 0, Screen.height * 0.5f, Screen.width * 1, Screen.height* 0.5f);

        t2d_powerbar = Resources.Load("Textures/uibuttons/power_indicator_bar_gradient") as Texture2D;
        r_powerbar = new Rect(0,0, Screen.width, Screen.height * 0.007f);
        
        // bottom align the input fan so the startups don't clash with the system messages
        r_visible.y = Screen.height - r_visible.height;

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            float barHeight = r_visible.height * 0.4f;
            r_visible.y -= barHeight; // 1st pass to accommodate device bar
        }

        Impulse1UIButtons.r_Radar = MR.SR(0,0,1,1);
        Impulse1UIButtons.r_Radar.height -= r_visible.height;

    }
    void ProcessTouch(Vector2 pos)
    {
        // Input positions count y up from the bottom, while GUI rects count y down from the top,
        // so the position is flipped before it is tested against the rects.
        pos.y = Screen.height - pos.y;

        if (r_touchable.Contains(pos))
        {
            // The direction is the horizontal offset from the touchable centre against a fixed
            // upward part equal to the fan's height. For example, a touch at the centre gives
            // (0,1), and one a fan-height to the right gives about (0.71,0.71).
            Vector3 xy = new Vector2(pos.x - r_touchable.center.x, r_visible.height).normalized;

            // Power is how far above the fan's bottom edge the touch sits, as a fraction of the
            // fan's height, clamped to 0..1 below.
            float power =  ((r_visible.y + r_visible.height) - pos.y)/ r_visible.height;

            if (power < 0) power = 0;
            if (power > 1) power = 1;

            r_powerbar.y = pos.y;
            if (r_powerbar.y < r_visible.y)
                r_powerbar.y = r_visible.y;
            if (r_powerbar.y >= r_visible.y + r_visible.height - r_powerbar.height)
                r_powerbar.y = r_visible.y + r_visible.height - r_powerbar.height;

            Impulse1UIButtons.RAW_InputFanV3 = xy * power;
            Impulse1UIButtons.RAW_InputFanPower = power;
        }
    }
    void Update () 
    {
        Impulse1UIButtons.RAW_InputFanV3 = Vector3.zero;
        // Parks the bar just above the top of the screen, so it stays hidden unless a press moves
        // it this frame.
        r_powerbar.y = - r_powerbar.height;

        // Mouse input is read only off Android and iPhone players; touches are read on every
        // platform.
        if (Application.platform != RuntimePlatform.Android 
            && Application.platform != RuntimePlatform.IPhonePlayer
            && Input.GetMouseButton(0))
            ProcessTouch(Input.mousePosition);

        foreach (Touch t in Input.touches)
            ProcessTouch(t.position);
    }

    void OnGUI()
    {
        GUI.color = Color.white;
        GUI.DrawTexture(r_visible, t2d_inputfan);
        GUI.DrawTexture(r_powerbar, t2d_powerbar);

        Rect rl = r_visible;
        // The hint label sits just above the fan: it starts 10% of the fan's height above the
        // fan's top and is 15% of that height tall.
        rl.y -= rl.height * 0.1f;
        rl.height *= 0.15f;
        GUI.depth --;
        GUI.color = Color.white;
        GUI.Label(rl, "(touch higher for more power)",OurStyles.LABELCJ(12));
    }
}
