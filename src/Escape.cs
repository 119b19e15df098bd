/*
 * Handles pausing and leaving a scene. With NeedConfirmation set, Escape or the on-screen button
 * toggles a pause by setting the time scale to 0, and Y, Q or the red QUIT button then leave to
 * WhereTo. Without it, Escape and the button leave at once. Awake resets both fields, so scenes
 * that add this component set them afterwards. OnGUI stores the button rect in r for MouseOnRect.
 */
using UnityEngine;

public class Escape : MonoBehaviour {
	
	public string WhereTo;
	public bool NeedConfirmation;
 	public Rect r;

	public bool MouseOnRect()
	{
		Vector2 v = Input.mousePosition;
		// Mouse y counts up from the bottom of the screen and GUI rects count down from the top,
		// so y is flipped before the test.
		v.y = Screen.height - v.y;
		if (r.Contains(v))
			return true;
		
		return false;
	}
	public void DoEscape()
	{

		// Falls back to the main menu when no destination was set after Awake.
		if (WhereTo == null)
			WhereTo = "mainmenu";
		SlidingMessage.Reset();
		STATE.GotoScene(WhereTo);
		// Restores normal time so a scene entered from the pause does not start frozen.
		Time.timeScale = 1;
	}
	
	void Awake()
	{
		NeedConfirmation = true;
		WhereTo = null;
		Time.timeScale = 1;
	}
	
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			AUDIO.PlayAccept();
			if (NeedConfirmation)
			{
				Time.timeScale = Time.timeScale == 0 ? 1 : 0;
			}
			else
			{
				DoEscape();
			}
		}
		if (Input.GetKeyDown(KeyCode.Y)  ||  (Input.GetKeyDown(KeyCode.Q)))
		{
			AUDIO.PlayAccept();
			// Y and Q act only while paused, as the confirmation step.
			if (Time.timeScale == 0)
			{
				DoEscape();
			}
		}
	}
	
	void OnGUI()
	{

		float W = 0.15f;

		r = MR.SRL(0.01f,0.01f,W,0);
		// Makes the button square; t is the strip below it, a third of its height, used for the
		// key hint.
		r.height = r.width;
		int tfs = 12;
		Rect t = r;
		t.y += r.height;
		t.height /= 3;
		int fs = 14;

		
		if (Time.timeScale == 0)
		{
			GUI.color = Color.red;
			if (GUI.Button(r, "QUIT\nGAME", OurStyles.BUTTONBASE(12)))
			{
				AUDIO.PlayAccept();
				DoEscape();
			}
			if (configure.Instance.PC)
			{
				GUI.color = Color.yellow;
				GUI.Label(t, "(Y/N)", OurStyles.LABELCJ(tfs));
			}
		}
		
		else
		{
			GUI.color = NeedConfirmation ? new Color(1,1,1,0.3f) : Color.white;
			if (GUI.Button(r, NeedConfirmation ? LAZY.t2d_pause_icon : LAZY.t2d_back_arrow, OurStyles.BUTTONBASE(fs)))
			{
				AUDIO.PlayAccept();
				if (NeedConfirmation)
				{
					Time.timeScale = 0;
				}
				else
				{
					DoEscape();
				}
			}
			if (configure.Instance.PC)
			{
				GUI.Label(t, "(Esc)", OurStyles.LABELCJ(tfs));
			}
		}
	}
}
