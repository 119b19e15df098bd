/*
 * Options scene. Start adds an Escape component without confirmation and the hidden resetall area.
 * Return on a keyboard escapes. OnGUI stacks rows spaced from the first row's height: title, sound
 * pair, control-swap buttons, the optional centre-button toggle, story and credits. The sound and
 * swap helpers are public static, so other screens can draw them into their own rect.
 */
using UnityEngine;


public class options : MonoBehaviour
{
	public const string s_Credits = "credits";

	Escape esc;

	void Start()
	{
		esc = gameObject.AddComponent<Escape>();
		esc.NeedConfirmation = false;

		gameObject.AddComponent<resetall>();
	}

	void Update()
	{
		if( UnitySingleton<configure>.Instance.hasKB && Input.GetKeyDown(KeyCode.Return) )
		{
			esc.DoEscape();
		}
	}

	/// <summary>
	/// Limits the label to the left 67% of the rect.
	/// </summary>
	static void LeftTwoThirds( Rect r, string s )
	{
		r.width *= 0.67f;
		GUI.Label( r, s, OurStyles.LABELCJ(14) );
	}
	/// <summary>
	/// Draws a square speaker icon 70% of the row's height, ending at 90% of the width and 10%
	/// down; v must be a valid index into LAZY.t2d_speakers.
	/// </summary>
	static void RightTwoThirdsSpeaker( Rect r, int v )
	{
		float width = r.height * 0.7f;
		r.x += r.width * 0.9f - width;
		r.y += r.height * 0.1f;
		r.width = width;
		r.height = width;
		GUI.DrawTexture( r, LAZY.t2d_speakers[v] );
	}
	
	public static void OnGUI_SoundControls( Rect r )
	{
		Rect r0 = r;
		// Each half is 45% wide; the second starts at 55%, which leaves a 10% gap.
		r0.width *= 0.45f; // ow!

		if( GUI.Button( r0, "", OurStyles.BUTTONBASE(16)))
		{
			SETTINGS.SFXValue++;
			AUDIO.PlayAccept();				// staying on this screen: trivial press sound
		}
		LeftTwoThirds( r0, "SFX" );
		RightTwoThirdsSpeaker( r0, SETTINGS.SFXValue );

		r0.x += r.width * 0.55f;		// NOTE THIS!
		if( GUI.Button( r0, "", OurStyles.BUTTONBASE(16)))
		{
			SETTINGS.BGMValue++;
			// Restarts music at the new level, choosing play music when the scene name contains
			// "play" and menu music otherwise.
			MUSIC.StopAll();
			if( Application.loadedLevelName.Contains("play") )
			{
				MUSIC.PlayingPlay();
			}
			else
			{
				MUSIC.MainmenuPlay();
			}
			AUDIO.PlayAccept();				// staying on this screen: trivial press sound
		}
		LeftTwoThirds( r0, "BGM" );
		RightTwoThirdsSpeaker( r0, SETTINGS.BGMValue );
	}

	/// <summary>
	/// engineCount 1 draws the slider swap, 2 draws the button swap, and any other value draws
	/// nothing.
	/// </summary>
	public static void OnGUI_FlipControls( Rect r, int engineCount )
	{
		if( engineCount == 1)
		{
			if( GUI.Button( r,	string.Format("SWAP SLIDER: {0}", SETTINGS.SwapControlsBottomSlider ? "YES" : "NO"),
				OurStyles.BUTTONBASE(16)))
			{
				SETTINGS.SwapControlsBottomSlider = !SETTINGS.SwapControlsBottomSlider;
				AUDIO.PlayAccept();				// staying on this screen: trivial press sound
			}
		}
		if( engineCount == 2)
		{
			if( GUI.Button( r,	string.Format("SWAP BUTTONS: {0}", SETTINGS.SwapControlsDualButtons ? "NO" : "YES"),
				OurStyles.BUTTONBASE(16)))
			{
				SETTINGS.SwapControlsDualButtons = !SETTINGS.SwapControlsDualButtons;
				AUDIO.PlayAccept();				// staying on this screen: trivial press sound
			}
		}
	}

	void OnGUI()
	{
		Rect r0 = MR.SR( 0.2f, 0.05f, 0.6f, 0.11f);
		// Each row advances by 105% of the row height.
		float spacing = r0.height * 1.05f;

		GUI.Label( r0, "Options", OurStyles.LABELCJ( 20 ));
		r0.y += spacing;

		OnGUI_SoundControls( r0 );

		r0.y += spacing * 1.3f;

		if( ProductConfiguration.EnableSingleEngine)
		{
			OnGUI_FlipControls( r0, 1 );
			r0.y += spacing;
		}
		OnGUI_FlipControls( r0, 2 );
		r0.y += spacing;

		// The centre-button row appears only without Monitor; with Monitor, extra space is added
		// before CREDITS instead.
		if( UnitySingleton<configure>.Instance.Monitor == false) // "CENTRAL" button enable
		{
			if( GUI.Button( r0, string.Format("CENTER BUTTON: {0}", SETTINGS.EnableCenterButton ? "ON" : "OFF"),
				OurStyles.BUTTONBASE(16)))
			{
				SETTINGS.EnableCenterButton = !SETTINGS.EnableCenterButton;
				AUDIO.PlayAccept();				// staying on this screen: trivial press sound
			}
			r0.y += spacing;
		}
		r0.y += spacing * 0.3f;

		if( GUI.Button( r0, "THE STORY", OurStyles.BUTTONBASE(18)))
		{
			// Music is stopped before loading the introduction scene by name.
			MUSIC.StopAll();
			AUDIO.PlayAccept();				// sendoff sound
			Application.LoadLevel("impulse1_introduction");
		}
		r0.y += spacing;

		if( UnitySingleton<configure>.Instance.Monitor)
		{
			r0.y += spacing * 0.3f;
		}

		if( GUI.Button( r0, "CREDITS", OurStyles.BUTTONBASE(20)))
		{
			AUDIO.PlayAccept();				// sendoff sound
			Application.LoadLevel( s_Credits );
		}
		r0.y += spacing;
	}
}
