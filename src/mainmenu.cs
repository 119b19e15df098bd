/*
 * Main menu scene. Start adds the message-of-the-day and, when configured, the mobile upsell, then
 * places the statistics tracker beside the PLAY row. Update maps keys to the same scene changes as
 * the buttons. OnGUI draws the logo and social icons along the bottom, then a column of rows laid
 * out by BR. BR divides the column by ButtonCount, which OnGUI sets on every pass before its first
 * BR call.
 */
using UnityEngine;


public class mainmenu : MonoBehaviour
{
	public const string s_Mainmenu = "mainmenu";

	public const string s_FirstSceneToLoad = "impulse1_introduction";
	public const string s_Impulse1GameMenu = "impulse1_gamemenu";
	public const string s_ExtraPlayModes = "extra_playmodes";
	public const string s_Impulse1HighScores = "impulse1_highscores";

	public const string s_Options = "options";
	public const string s_QuitApp = "quitapp";

	MOTDStrings motd;

	/// <summary>
	/// Row count for BR; it stays zero until the first OnGUI pass, so calls made earlier use BR's
	/// fallback of 4.
	/// </summary>
	int ButtonCount;

	void Start()
	{
		motd = gameObject.AddComponent<MOTDStrings>();

		SlidingMessage.Reset();

		MUSIC.MainmenuPlay();

		if( ProductConfiguration.ShowMobileUpsell)
		{
			gameObject.AddComponent<mainmenuMobileUpsell>();
		}

		// The rect is made square and aligned with the PLAY row, then moved left by its own width
		// so its right edge sits where x started.
		Rect r = MR.SR( 0.99f, 0, .12f, 0 );
		r.height = r.width;
		// Start runs before any OnGUI, so this uses the 4-row fallback even when five rows are
		// later shown.
		r.y =BR(1).y;
		r.x -= r.width;
		mainmenuStatisticsTracker.Create( r );
	}

	void Update()
	{
		// Return or 1 does the same as the PLAY button.
		if( Input.GetKeyDown(KeyCode.Return)
		||  Input.GetKeyDown(KeyCode.Alpha1) )
		{
			STATE.GotoScene( s_Impulse1GameMenu );
		}

		if( Input.GetKeyDown(KeyCode.E)
		||  Input.GetKeyDown(KeyCode.Alpha2) )
		{
			// The key path only plays the cancel sound when locked, while the button path also
			// shows the locked message.
			if( ProductConfiguration.ExtraPlaymodesAreAvailable)
			{
				DoExtraPlaymodes();
			}
			else
			{
				AUDIO.PlayCancel();
			}
		}

		if( Input.GetKeyDown(KeyCode.H)
		||  Input.GetKeyDown(KeyCode.S) )
		{
			STATE.GotoScene( s_Impulse1HighScores );
		}

		if( Input.GetKeyDown(KeyCode.O) )
		{
			STATE.GotoScene( s_Options );
		}

		// Escape opens the quit confirmation scene, but not when running as a web player.
		if( Application.isWebPlayer == false
		&&  Input.GetKeyDown(KeyCode.Escape) )
		{
			Application.LoadLevel(s_QuitApp);
			return;
		}
	}

	void LaunchOurWebsite()
	{
		SlidingMessage.Reset();
		AppEventHelper.MainMenuToWebsiteViaCornerClick();
		Application.OpenURL( "http://www.fenvolix.com/impulse1");
	}

	void LaunchFacebook()
	{
		SlidingMessage.Reset();
		AppEventHelper.MainMenuToFacebook();
		Application.OpenURL( "http://www.facebook.com/elrenex.1");
	}

	void LaunchTwitter()
	{
		SlidingMessage.Reset();
		AppEventHelper.MainMenuToTwitter();
		Application.OpenURL( "http://www.twitter.com/elrenex");
	}

	SlidingMessage smExtraPlaymodes;

	/// <summary>
	/// Shared by the E/2 keys and the unlocked button, so both log the same event before the scene
	/// change.
	/// </summary>
	void DoExtraPlaymodes()
	{
		SlidingMessage.Reset();
		AppEventLogger.SendAppEventGeneric("ExtraPlaymodesSelected");
		STATE.GotoScene( s_ExtraPlayModes );
	}

	/// <summary>
	/// Row n of the menu column. For example, with ButtonCount 4 and n = 1, top = 0.1 + 0.65 × 1 /
	/// 4 = 0.2625; with 5 rows it is 0.23. The guard stops a division by zero before OnGUI has set
	/// the count.
	/// </summary>
	Rect BR(int n)
	{
		if( ButtonCount < 1) ButtonCount = 4;
		return MR.SR( 0.2f, 0.1f + 0.65f * n / ButtonCount, 0.6f, .12f );
	}

	void OnGUI()
	{
		Rect r = MR.SR( 0, 0, 0.35f, 0 );
		// Keeps the logo's aspect ratio at 35% width and anchors it to the bottom edge; the
		// invisible button over the same rect makes the image clickable.
		r.height = LAZY.t2d_plbmlogo.height * r.width / LAZY.t2d_plbmlogo.width;
		r.y = Screen.height - r.height;
		GUI.DrawTexture( r, LAZY.t2d_plbmlogo );
		if( GUI.Button( r, "", "" ))
		{
			AUDIO.PlayAccept();             // staying on this screen: trivial press sound
			LaunchOurWebsite();
		}

		// The two social icons follow to the right, each a square as tall as the logo, separated
		// by 2% of the screen width.
		float padding = Screen.width * 0.02f;
		r.x += r.width + padding;
		r.width = r.height;
		GUI.DrawTexture( r, LAZY.t2d_facebook );
		if( GUI.Button( r, "", "" ))
		{
			AUDIO.PlayAccept();             // staying on this screen: trivial press sound
			LaunchFacebook();
		}

		r.x += r.width + padding;
		GUI.DrawTexture( r, LAZY.t2d_twitter );
		if( GUI.Button( r, "", "" ))
		{
			AUDIO.PlayAccept();             // staying on this screen: trivial press sound
			LaunchTwitter();
		}

		/////////////////////////////////////////////////
		// start playing!

		ButtonCount = 4;
		// This must be set before the first BR call below, because BR divides by it.
		if( ProductConfiguration.DisplayExtraPlaymodesButton)
		{
			ButtonCount = 5;
		}

		int n = 0;

		GUI.color = Color.white;

		// Row 0 is the title, widened to the full screen so the centred label spans it.
		Rect r0 = BR(0);
		r0.x = 0;
		r0.width = Screen.width;
		GUI.Label( r0, "Impulse One", OurStyles.LABELCJ(36));
		++n;

		int nFont = 22;
		if( GUI.Button( BR( n ), "", OurStyles.BUTTONBASE(nFont) ) )
		{
			STATE.GotoScene( s_Impulse1GameMenu );
		}
		UIEffects.Wiggle( BR(n) );
		GUI.Label( BR( n ), "PLAY!", OurStyles.LABELCJ(nFont) );
		// Resets the transform after the PLAY label so anything Wiggle left on GUI.matrix does not
		// reach later rows.
		GUI.matrix = Matrix4x4.identity;
		++n;

		if( ProductConfiguration.DisplayExtraPlaymodesButton)
		{
			// While the locked message exists, the button is not drawn, but the row is still
			// reserved by the increment below.
			if( smExtraPlaymodes == null)
			{
				GUI.color = Color.white;
				if( ProductConfiguration.ExtraPlaymodesAreAvailable == false)
				{
					GUI.color = STATE.ColorLocked;
				}
				// Keeps the row rect so the locked message can be placed at that button's vertical
				// centre.
				Rect r_smep = BR( n );
				if( GUI.Button( BR( n ), "", OurStyles.BUTTONBASE(nFont) ) )
				{
					if( ProductConfiguration.ExtraPlaymodesAreAvailable)
					{
						DoExtraPlaymodes();
					}
					else
					{
						AppEventHelper.MainMenuCockblockExtraPlaymodes();

						SlidingMessage.Reset();
						smExtraPlaymodes = SlidingMessage.CreateInfo(
							string.Format("This mode is still locked! Please complete\na Normal Employee Rescue game first!") );

						smExtraPlaymodes.SetYPosition(r_smep.y + 0.5f * r_smep.height);
						smExtraPlaymodes.SetDwellTime( 4 );
					}
				}
				GUI.Label( BR( n ), "Extra Play Modes",
					OurStyles.LABELCJ(nFont * 9 / 10) );
			}
			
			++n;
		}

		GUI.color = Color.white;
		// Post-increment uses the current row, then moves to the next one.
		if( GUI.Button( BR( n++ ), "HIGH SCORES", OurStyles.BUTTONBASE(nFont) ) )
		{
			STATE.GotoScene( s_Impulse1HighScores );
		}

		if( GUI.Button( BR( n++ ), "OPTIONS", OurStyles.BUTTONBASE(nFont) ) )
		{
			STATE.GotoScene( s_Options );
		}

		// Puts the message-of-the-day in the first free row after OPTIONS, using 80% of the screen
		// width.
		motd.r0 = MR.SR( 0.1f, 0, 0.8f, 0 );
		Rect r1 = BR(n++);
		motd.r0.y = r1.y;
		motd.r0.height = r1.height;

	}
}
