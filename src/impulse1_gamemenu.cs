/*
 * Runs the difficulty-selection menu. Start clamps the stored difficulty to what is unlocked for
 * the current engine count. If SETTINGS.OnlyOnePossibility holds, Start instead starts a casual
 * double-engine game straight away and removes the component. Update handles keyboard shortcuts,
 * and OnGUI draws a grid of difficulty buttons per engine count, two assist toggles, and a header.
 * A looping reminder coroutine shares the scrolling-text fields and flash flags with OnGUI,
 * temporarily replacing the header and pulsing one toggle. Every start path goes through
 * BeginSingleEngine or BeginDoubleEngine into BeginPlaying, which loads the tutorial scene.
 */
using UnityEngine;
using System.Collections;
using System;

public class impulse1_gamemenu : MonoBehaviour
{
	public const string s_Impulse1Playing = "impulse1_playing";
	#region DifficultyAndCameraAnchorReminders
	Escape esc;
	/// <summary>
	/// Width above zero means a reminder is on screen. The default rect has zero width, so nothing
	/// shows until the coroutine sets it. The coroutine writes x, and OnGUI writes y and height.
	/// </summary>
	Rect r_LateralScrollingText;
	string s_LateralScrollingText;
	/// <summary>
	/// Slides the text in from the right over one second of unscaled time. It then calls
	/// FlashFunction(true), later FlashFunction(false), and finally slides the text out to the
	/// left. Each wait in between is one second of scaled time.
	/// </summary>
	IEnumerator LaterallyScrollingText(System.Action<bool> FlashFunction){
		yield return null;
		r_LateralScrollingText = MR.SR(1.0f,0.93f,1.0f,0.05f);
		float wipeTime = 1.0f;
		float halfLinger = 1.0f;
		float t = 0f;
		while (t<wipeTime){
			float fr = t / wipeTime;
			// For example, at t = 0.5 the fraction is 0.5, so x sits half a screen width right of
			// MR.X.
			r_LateralScrollingText.x = MR.X + Screen.width * (1f-fr);
			yield return null;
			t += Time.unscaledDeltaTime;
		}
		yield return new WaitForSeconds(halfLinger);
		FlashFunction(true);
		yield return new WaitForSeconds(halfLinger);
		FlashFunction(false);
		yield return new WaitForSeconds(halfLinger);	
		t = 0f;
		while (t<wipeTime){
			float fr = t / wipeTime;
			r_LateralScrollingText.x = MR.X + -Screen.width * (   fr );
			yield return null;
			t += Time.unscaledDeltaTime;
		}
		// Zeroing the width makes OnGUI_LateralSrollingText return true again, so the normal
		// header comes back.
		r_LateralScrollingText.width = 0f;
	}
	/// <summary>
	/// Returns true when no reminder is active, telling the caller to draw its own header.
	/// Otherwise it draws the reminder in the caller's row, nudged right by 5% of the screen width,
	/// and returns false.
	/// </summary>
	bool OnGUI_LateralSrollingText(Rect r) {
		if (r_LateralScrollingText.width>0f){
			r_LateralScrollingText.y = r.y;
			r_LateralScrollingText.height = r.height;
			var rc = r_LateralScrollingText;
			rc.x += Screen.width * 0.05f;
			GUI.Label(rc, s_LateralScrollingText, OurStyles.LABELCJ(12));
			return false;
		} else {
			return true;
		}
	}
	/// <summary>
	/// Set through the callbacks passed to LaterallyScrollingText and read by
	/// OnGUI_DifficultyButtons to pulse the matching toggle.
	/// </summary>
	bool FlashMikeBrakeButton;
	bool FlashCameraAnchorButton;
	/// <summary>
	/// Loops forever. Because the reminders use yield return StartCoroutine, each one waits for its
	/// scroll to finish (about five seconds), so two messages never overlap. The brake reminder
	/// checks the unlock count for the current engine count. The camera reminder only checks the
	/// double-engine count.
	/// </summary>
	IEnumerator DifficultyReminders(){
		while (true){
			yield return new WaitForSeconds(5.0f);
			bool doit = false;
			if (SETTINGS.MikeBrakeEnabled){
				if (SETTINGS.EngineCount==2 && SETTINGS.AvailableDoubleEngineDifficulties>=2) {
					doit = true;
				}
				if (SETTINGS.EngineCount==1 && SETTINGS.AvailableSingleEngineDifficulties>=2) {
					doit = true;
				}
			}
			if (doit){
				s_LateralScrollingText = "When you're ready for a challenge, turn off\nthe stability augmentation and REALLY fly!";
				yield return StartCoroutine(LaterallyScrollingText((bool onoff)=>{FlashMikeBrakeButton=onoff;}));
			}
			
			yield return new WaitForSeconds(10.0f);
			
			if (ProductConfiguration.CameraSpinningAvailable){
				doit = false;
				if (SETTINGS.EnableCameraAnchor){
					if (SETTINGS.AvailableDoubleEngineDifficulties>=2) {
						doit = true;
					}
					if (doit){
						s_LateralScrollingText = "For an extra crazy challenge, disable camera\nanchor, grab your sick sack and GO TWIRLING!";
						yield return StartCoroutine(LaterallyScrollingText((bool onoff)=>{FlashCameraAnchorButton=onoff;}));
					}
				}
			} else {
				// On products without camera spinning, the anchor is forced back on each cycle, so
				// it cannot stay off.
				SETTINGS.EnableCameraAnchor = true;
			}
			
			yield return new WaitForSeconds(10.0f);
		}
	}
	#endregion DifficultyAndCameraAnchorReminders
	void Start ()
	{
		// Destroy(this) below also stops this coroutine, because coroutines end with the
		// MonoBehaviour that started them.
		StartCoroutine(DifficultyReminders());
		AUDIO.Purge();
		if (SETTINGS.OnlyOnePossibility()){
			SETTINGS.Impulse1Difficulty = Impulse1DifficultyType.CASUAL;
			BeginDoubleEngine();
			Destroy(this);
			return;
		}
		
		esc = gameObject.AddComponent<Escape>();
		esc.NeedConfirmation = false;
		LevelMakerSpaceTaxi.DesiredCeilingHeight = 0f;
		
		if (SETTINGS.EngineCount==1){
			// Clamps to the highest unlocked index. For example, with 2 single-engine difficulties
			// unlocked, a stored index of 3 becomes 1.
			if ((int)SETTINGS.Impulse1Difficulty >= SETTINGS.AvailableSingleEngineDifficulties) {
				SETTINGS.Impulse1Difficulty = (Impulse1DifficultyType)(SETTINGS.AvailableSingleEngineDifficulties - 1);
			}
		} else {
			// Any engine count other than 1 is normalised to 2.
			SETTINGS.EngineCount = 2;
			if ((int)SETTINGS.Impulse1Difficulty >= SETTINGS.AvailableDoubleEngineDifficulties) {
				SETTINGS.Impulse1Difficulty = (Impulse1DifficultyType)(SETTINGS.AvailableDoubleEngineDifficulties - 1);
			}
		}
	}

	void Update ()
	{
		// Repeated every frame so the engine count cannot drift to 1 when single engine is
		// disabled.
		if (!ProductConfiguration.EnableSingleEngine){
			SETTINGS.EngineCount = 2;
		}
		if (Input.GetKeyDown (KeyCode.Return)) {
			if (SETTINGS.EngineCount==1){
				BeginSingleEngine();
			}
			if (SETTINGS.EngineCount==2){
				BeginDoubleEngine();
			}
		}
		
		if (UnitySingleton<configure>.Instance.hasKB){
			if (Input.GetKeyDown (KeyCode.UpArrow)) {
				// Up moves toward CASUAL, the top row of the grid, and plays the cancel sound at
				// the top.
				if (SETTINGS.Impulse1Difficulty > Impulse1DifficultyType.CASUAL) {
					AUDIO.PlayAccept ();
					SETTINGS.Impulse1Difficulty = (Impulse1DifficultyType) ((int) SETTINGS.Impulse1Difficulty - 1);
				} else {
					AUDIO.PlayCancel ();
				}
			}
			if (Input.GetKeyDown (KeyCode.DownArrow)) {
				// The upper bound depends on the current engine count. For example, a maximum of 3
				// lets the index reach 2.
				if ((int)SETTINGS.Impulse1Difficulty < SETTINGS.MaxDifficultyAvailable(SETTINGS.EngineCount) - 1) {
					AUDIO.PlayAccept ();
					SETTINGS.Impulse1Difficulty = (Impulse1DifficultyType) ((int) SETTINGS.Impulse1Difficulty + 1);
				} else {
					AUDIO.PlayCancel ();
				}
			}
			if (Input.GetKeyDown (KeyCode.B)) {
				SETTINGS.MikeBrakeEnabled = !SETTINGS.MikeBrakeEnabled;
			}
			if (Input.GetKeyDown (KeyCode.Alpha1)) {
				BeginSingleEngine();
			}
			if (Input.GetKeyDown (KeyCode.Alpha2)) {
				BeginDoubleEngine();
			}
		}
		
		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("mainmenu");
			return;
		}
	}
	
	/// <summary>
	/// Casual always turns both assists back on before play. Menu music is stopped after the
	/// LoadLevel call; this still runs because the new scene is loaded after the current frame.
	/// </summary>
	void BeginPlaying(){
		STATE.ResetMissionTimer();
		if (SETTINGS.Impulse1Difficulty==Impulse1DifficultyType.CASUAL){
			SETTINGS.MikeBrakeEnabled = true;
			SETTINGS.EnableCameraAnchor = true;
		}
		Destroy(esc);
		AUDIO.PlayAccept ();
		Application.LoadLevel ("impulse1_tutorial");
		MUSIC.MainmenuStop();
	}

	void BeginSingleEngine(){
		AppEventHelper.EmployeeRescueBeginSingleEngine();
		SETTINGS.Select1Engine();
		BeginPlaying();
	}
	void BeginDoubleEngine(){
		AppEventHelper.EmployeeRescueBeginDoubleEngine();
		SETTINGS.Select2Engine();
		BeginPlaying();
	}

	/// <summary>
	/// Picks a grid cell from a row number and a column of 0 (left) or 1 (right). For example, n =
	/// 2 and right = 1 pass x 0.55 and y 0.38.
	/// </summary>
	Rect MBR_NEW(int n, int right) {
		return MR.SR(0.05f+(0.50f*right), 0.1f+0.14f*n, 0.40f, 0.10f);
	}
	/// <summary>
	/// Tints the GUI white for an unlocked difficulty and gray for a locked one, returning true
	/// when i &lt; max.
	/// </summary>
	bool SetGUIColorDifficulty(int i, int max){
		if (i < max){
			GUI.color = Color.white;
			return true;
		} else {
			GUI.color = new Color(0.5f,0.5f,0.5f);
			return false;
		}
	}

	/// <summary>
	/// Draws a square icon 70% of the button height near the right edge. For example, a 200x100
	/// button gets a 70x70 icon at x+165, y+35.
	/// </summary>
	void DrawLockIcon(Rect r){
		r.height *= 0.7f;
		r.x += (r.width - r.height/2f);
		r.width = r.height;
		r.y += r.height * 0.5f;
		GUI.DrawTexture(r, LAZY.t2d_locked_diagonal);
	}

	/// <summary>
	/// Resets the GUI matrix first, then wiggles only the button matching both the selected engine
	/// count and the selected difficulty, which marks the current choice.
	/// </summary>
	void TryWiggle(Rect r, int engineCount, int difficulty){
		GUI.matrix = Matrix4x4.identity;
		if (engineCount==SETTINGS.EngineCount){
			if (difficulty==(int)SETTINGS.Impulse1Difficulty){
				UIEffects.Wiggle(r);
			}
		}
	}

	void OnGUI_DifficultyButtons(){
		int fs = 12;
		float whRatio = 2.1f;
		Color ON = new Color(0f,0.8f,0f);
		Rect rDA = MR.SR (0.99f, 0f, 0f, 0.10f);
		// Makes the heading wide enough to span both toggles, then gives it the top third of the
		// row.
		rDA.width = rDA.height * whRatio*2.1f;
		rDA.x -= rDA.width;
		rDA.height /= 3f;
		GUI.color = Color.white;
		GUI.Label(rDA, "Difficulty Assistance", OurStyles.LABELCJ(fs));
		rDA = MR.SR(0.99f, 0.04f, 0f, 0.10f);
		rDA.width = rDA.height*whRatio;
		rDA.x -= rDA.width;

		Color c = SETTINGS.MikeBrakeEnabled ? ON : Color.gray;
		// With only the brake toggle present, it moves left by half a width.
		if (!ProductConfiguration.CameraSpinningAvailable){
			rDA.x -= rDA.width * 0.5f;
		}
		if (FlashMikeBrakeButton){
			// Pulses the green channel between 0.4 and 1.0 using unscaled time.
			c = new Color(0f,0.7f + 0.3f * Mathf.Sin(Time.unscaledTime*25f),0f);
		}
		GUI.color = c;
		// The button has no text. The two labels are drawn over it, inset by a quarter of the
		// height on each side.
		if (GUI.Button(rDA, string.Empty, OurStyles.BUTTONBASE(fs))){
			AUDIO.PlayAccept();
			SETTINGS.MikeBrakeEnabled = !SETTINGS.MikeBrakeEnabled;
		}
		rDA.x += rDA.height/4f;
		rDA.width -= rDA.height/2f;
		// The two captions share one rect with alphas a and 1 - a, so one fades in as the other
		// fades out.
		float alpha = UIEffects.CrossFade2Alphas(2f);
		c.a = alpha;
		GUI.color = c;
		GUI.Label(rDA, "Stability\nAugment", OurStyles.LABELCJ(fs));
		c.a = 1f-alpha;
		GUI.color = c;
		GUI.Label(rDA, "(aka \"Mike\nBrake\")", OurStyles.LABELCJ(fs));
		if (ProductConfiguration.CameraSpinningAvailable){
			rDA = MR.SR(0.99f, 0.04f, 0f, 0.10f);
			rDA.width = rDA.height*whRatio;
			rDA.x -= rDA.width*2.1f;
			
			c = SETTINGS.EnableCameraAnchor ? ON : Color.gray;
			if (FlashCameraAnchorButton){
				c = new Color(0f,0.7f + 0.3f * Mathf.Sin(Time.unscaledTime*25f),0f);
			}
			GUI.color = c;
			if (GUI.Button(rDA, string.Empty, OurStyles.BUTTONBASE(fs))){
				AUDIO.PlayAccept();
				SETTINGS.EnableCameraAnchor = !SETTINGS.EnableCameraAnchor;
			}
			rDA.x += rDA.height/4f;
			rDA.width -= rDA.height/2f;
			alpha = UIEffects.CrossFade2Alphas(2f);
			c.a = alpha;
			GUI.color = c;
			GUI.Label(rDA, "Anchor\nCamera", OurStyles.LABELCJ(fs));
			c.a = 1f - alpha;
			GUI.color = c;
			GUI.Label(rDA, "(aka \"no\ncam-spin!\")", OurStyles.LABELCJ(fs));
		}
	}

	void OnGUI_NEW(){
		OnGUI_DifficultyButtons();
		
		int fs = 16;
		int row = 1;
		GUI.color = Color.white;
		// y = -1 is the column-heading row, which is drawn only when single engine is enabled.
		// Because row starts at 1 and advances on every pass, difficulty y sits on row y + 2.
		for (int y=-1 ; y<(int)Impulse1DifficultyType.MAXIMUM ; y++) {
			if (y<0){
				if (ProductConfiguration.EnableSingleEngine){
					GUI.Label(MBR_NEW(row,0), "Double Engine\n(a bit easier)", OurStyles.LABELCJ(fs));
					GUI.Label(MBR_NEW(row,1), "Single Engine\n(difficult)", OurStyles.LABELCJ(fs));
				}
			} else {
				for (int EngineCount=1 ; EngineCount<=2 ; EngineCount++) {
					bool button_ON = false;
					Rect r = new Rect();
					GUIContent gc = new GUIContent();
					gc.text = string.Format("{0}", (Impulse1DifficultyType)y);
	
					// 2 - EngineCount puts double engine in the left column and single engine in
					// the right.
					r = MBR_NEW(row, 2-EngineCount);
					if (!ProductConfiguration.EnableSingleEngine){
						if (EngineCount==1){
							continue;
						} else if (EngineCount==2){
							// When double engine is the only column, its button is centred
							// horizontally and raised by 0.6 of its height.
							r.x = (Screen.width - r.width)/2f;
							r.y -= r.height * 0.6f;
						}
					}

					button_ON = SetGUIColorDifficulty(y, SETTINGS.MaxDifficultyAvailable(EngineCount));
					if (GUI.Button(r, string.Empty, OurStyles.BUTTONBASE(fs))){
						if (button_ON){
							SETTINGS.Impulse1Difficulty = (Impulse1DifficultyType)y;
							if (EngineCount==1){
								BeginSingleEngine();
							} else {
								BeginDoubleEngine();
							}
						} else {
							AUDIO.PlayDenied();
						}
					}
					if (!button_ON){
						DrawLockIcon(r);
					}
					TryWiggle(r, EngineCount, y);
					// The title takes the top 75% of the button. The subtitle band is then 0.75 ×
					// 0.70 = 52.5% of the height, starting 0.8 of that band down. For example, a
					// height of 100 gives a title band of 75 and a subtitle band of 52.5 at y +
					// 42.
					r.height *= 0.75f;
					GUI.Label (r, gc.text, OurStyles.LABELCJ (fs));
					GUI.matrix = Matrix4x4.identity;
					r.height *= 0.70f;
					r.y += r.height * 0.8f;
					gc.text = "(Tutorial)";
					// Difficulty 0 is labelled as the tutorial. Others show "..." until there is
					// at least one recorded play.
					if (y > 0) {
						gc.text = "...";
						int completionCount = Statistics.GetImpulse1PlayCount (EngineCount, (Impulse1DifficultyType)y);
						if (completionCount > 0) {
							gc.text = string.Format ("Completed: {0}", completionCount);
						}
					}
					GUI.Label (r, gc.text, OurStyles.LABELCJ (fs*3/5));					
		
				}
			}
			row++;
		}
	}
	
	void OnGUI ()
	{
		GUI.color = Color.cyan;
		Rect rH = MR.SRS (0.2f, 0.12f, 0.6f, 0.15f);
		// The cyan header is replaced for as long as a reminder is scrolling.
		if (OnGUI_LateralSrollingText(rH)){
			GUI.Label(rH, "Choose A Difficulty", OurStyles.LABELCJ(18));
		}
		OnGUI_NEW();
		GUI.color = Color.white;
		if (UnitySingleton<configure>.Instance.hasKB){
			Rect r = MR.SRS(0.01f, 0.93f, 0.98f, 0.04f);
			GUI.Label(r, "Press [Return] To Start Game!", OurStyles.LABELCJ(14));
		}
	}
}
