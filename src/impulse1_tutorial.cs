/*
 * Plays an animated how-to-fly lesson with finger or thumb graphics over the controls, then moves
 * on to the playing scene. Start skips straight to play above CASUAL difficulty or under the
 * configure monitor flag; otherwise it picks the one- or two-engine sequence from
 * SETTINGS.EngineCount. The sequence coroutine changes the help text and the finger fields, and
 * OnGUI redraws from those fields each frame. Wait pauses a sequence until the NEXT button calls
 * Next, while helper coroutines animate the fingers in parallel until their keepGoing predicate
 * turns false.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class impulse1_tutorial : MonoBehaviour {
/// <summary>
/// Finger heights as fractions of screen height, with GUI y growing downward: 1.3 is below the
/// bottom edge, and the up/down sweep runs between .77 and .94.
/// </summary>
private const float oneFingerOff = 1.3f;
private const float oneFingerHigh = .77f;
private const float oneFingerLow = .94f;
private	const float oneFingerMid = .85f;
/// <summary>
/// Outward horizontal shift of both thumbs; BaseOffscreen (half the screen width) puts them past
/// the edges, 0 puts them on the buttons.
/// </summary>
private float offscreen;
private bool thumbDownLeft;
private bool thumbDownRight;
private float BaseOffscreen;
private float BaseDownOffset;
private string s_title = "How to fly!";
private string s_helptext1;
private bool center;
private bool finished;
private bool promptNext;
private bool next;
private Vector2 oneFingerCenter;
private Vector2 oneFingerPos;
private int fs1 = 32;
private int fs2 = 16;
private int fsb = 16;
private Escape esc;
private void DrawFinger(Vector2 pos, bool left) {
	Rect r = new Rect(0,0, Screen.width * 0.16f, 0);
	r.height = r.width * 2;
	// The rect is twice as tall as wide and its centre sits one width below pos, so its top-centre
	// lies at pos; the 25 degree tilt pivots about that point.
	r.center = pos + Vector2.up * r.width;
	GUI.matrix = Matrix4x4.identity;
	GUIUtility.RotateAroundPivot( left ? 25f : -25f, pos);
	GUI.DrawTexture(r, LAZY.t2d_finger1);
	GUI.matrix = Matrix4x4.identity;
	}
private void DoProceed() {
	Loading.GotoLevel("impulse1_playing");
	}
private IEnumerator Wait() {
	// promptNext shows NEXT while waiting; both flags are cleared afterwards, so the button stays
	// hidden during the delay before the next Wait.
	promptNext = true;
	next = false;
	while( !next ) yield return null;
	promptNext = false;
	next = false;
	}
private void Next() {
	next = true;
	}
private IEnumerator TwiddleThumbs(bool alternate, Func<bool> keepGoing) {
	float etime = 0;
	while(keepGoing()) {
		if( alternate ) {
			// Time is cut into 0.4 s steps: alternating cycles left down, right down, both up (0.9
			// s is step 2, both up); otherwise both go down on even steps and up on odd ones.
			thumbDownLeft = ( (int)( etime / 0.4f ) % 3 == 0 );
			thumbDownRight = ( (int)( etime / 0.4f ) % 3 == 1 );
			}
		else {
			thumbDownLeft = ( ( (int)( etime / 0.4f ) & 1 ) == 0 );
			thumbDownRight = thumbDownLeft;
			}
		yield return null;
		etime += Time.deltaTime;
		}
	}
private IEnumerator OneFingerLeftRight(Func<bool> keepGoing) {
	float etime = 0;
	while(keepGoing()) {
		//these are only a fraction of the entire width, otherwise widescreen stretches it out too much
		const float screenLateralFraction = .8f;
		// Starting at half the span makes PingPong begin mid-range, so the finger starts centred
		// and moves one screen width per second; e.g. width 1000: span 800, t=0 gives offset 0,
		// t=0.4 gives +400, t=1.2 gives -400.
		float lateralDistance = etime * Screen.width + Screen.width * screenLateralFraction * 0.5f;
		oneFingerPos = Vector2.right * ( Mathf.PingPong(lateralDistance, Screen.width * screenLateralFraction) - Screen.width * screenLateralFraction * 0.5f );
		oneFingerPos += oneFingerCenter;
		oneFingerPos += Vector2.up * Screen.height * oneFingerMid;
		yield return null;
		etime += Time.deltaTime;
		}
	}
private IEnumerator OneFingerUpDown(Func<bool> keepGoing) {
	float etime = 0;
	while(keepGoing()) {
		float delta = oneFingerLow - oneFingerHigh;
		float distance = etime * delta;
		// PingPong over delta (.17) advancing by delta per second sweeps the finger between the
		// two heights once per second, with x held at oneFingerCenter.
		oneFingerPos = Vector2.up * Screen.height * ( oneFingerHigh + Mathf.PingPong(distance, delta) );
		oneFingerPos += oneFingerCenter;
		yield return null;
		etime += Time.deltaTime;
		}
	}
private IEnumerator SequenceOneEngine() {
	oneFingerCenter = Vector2.right * Screen.width * 0.45f;
	oneFingerPos = Vector2.up * Screen.height * oneFingerOff;
	oneFingerPos += oneFingerCenter;
	yield return null;
	
	s_helptext1 = "Use one one finger to control\nyour ship's single engine.";	//okay helptext for this

	float ThumbsMoveUpTime = 1f;
	float etime = 0;
	while(etime < ThumbsMoveUpTime) {
		float fraction = etime / ThumbsMoveUpTime;
		oneFingerPos = Vector2.up * Screen.height * Mathf.Lerp(oneFingerOff, oneFingerMid, fraction);
		oneFingerPos += oneFingerCenter;
		yield return null;
		etime += Time.deltaTime;
		}
	
	yield return StartCoroutine(Wait());
	s_helptext1 = "Move finger left/right for\nvectored thrust steering.";	//okay helptext for this
	// The left/right animation's lambda captures this local, so setting it false later stops that
	// animation.
	bool combinedContinue = true;
	StartCoroutine(OneFingerLeftRight(() => combinedContinue ));
	// promptNext is false during this delay, so NEXT stays hidden for a second after each new
	// step.
	yield return new WaitForSeconds(1.0f);
	
	yield return StartCoroutine(Wait());
	s_helptext1 = "Control is similar to an\noutboard motor vessel (boat).";	//okay helptext for this
	yield return new WaitForSeconds(1.0f);

	yield return StartCoroutine(Wait());
	combinedContinue = false;
	s_helptext1 = "Move finger up/down for\nengine power setting.";	//okay helptext for this
	StartCoroutine(OneFingerUpDown(() => !next ));
	yield return new WaitForSeconds(1.0f);
	
	yield return StartCoroutine(Wait());
	s_helptext1 = "That's it! Go fly now!";
	// finished turns SKIP into REPEAT and NEXT into PLAY!, and promptNext is set directly because
	// no Wait follows.
	finished = true;
	promptNext = true;

	etime = 0;
	while(etime < ThumbsMoveUpTime) {
		float fraction = etime / ThumbsMoveUpTime;
		oneFingerPos = Vector2.up * Screen.height * Mathf.Lerp(oneFingerMid, oneFingerOff, fraction);
		oneFingerPos += oneFingerCenter;
		yield return null;
		etime += Time.deltaTime;
		}
	}
private IEnumerator SequenceTwoEngines() {

	offscreen = BaseOffscreen;
	
	yield return null;
	
	s_helptext1 = "Place thumbs over outer buttons";	//okay helptext for this

	float ThumbsMoveInTime = 1f;
	float etime = 0;
	while(etime < ThumbsMoveInTime) {
		float fraction = etime / ThumbsMoveInTime;
		// offscreen falls linearly from BaseOffscreen to 0, sliding both thumbs in from the sides
		// over one second.
		offscreen = BaseOffscreen * (1 - fraction);
		yield return null;
		etime += Time.deltaTime;
		}
	
	yield return StartCoroutine(Wait());
	s_helptext1 = "Use thumbs separately to turn";	//okay helptext for this
	StartCoroutine(TwiddleThumbs(true, () => !next ));
	yield return new WaitForSeconds(2.0f);
	
	yield return StartCoroutine(Wait());
	// Both thumbs are lifted before the mode changes so neither stays drawn pressed.
	thumbDownLeft = false;
	thumbDownRight = false;
	s_helptext1 = "Use thumbs together to go straight";	//okay helptext for this
	StartCoroutine(TwiddleThumbs(false, () => !next ));
	yield return new WaitForSeconds(2.0f);

	yield return StartCoroutine(Wait());
	s_helptext1 = "Or press center button to go straight.\nCenter button is the same as both.";	//okay helptext for this
	// center makes OnGUI_TwoEngines push the left thumb off screen and move the right one to the
	// middle, over the centre button.
	center = true;
	StartCoroutine(TwiddleThumbs(false, () => !next ));
	yield return new WaitForSeconds(2.0f);
	
	yield return StartCoroutine(Wait());
	center = false;
	thumbDownLeft = false;
	thumbDownRight = false;
	s_helptext1 = "That's it! Go fly now!";
	finished = true;
	promptNext = true;

	etime = 0;
	while(etime < ThumbsMoveInTime) {
		float fraction = etime / ThumbsMoveInTime;
		offscreen = BaseOffscreen * fraction;
		yield return null;
		etime += Time.deltaTime;
		}
	}
private void Start() {
	STATE.ResetMissionTimer();
	s_helptext1 = string.Empty;
	// When skipped, the component is removed and the playing scene loaded with no further setup.
	if( SETTINGS.Impulse1Difficulty > Impulse1DifficultyType.CASUAL || UnitySingleton<configure>.Instance.Monitor ) {
		Destroy(this);
		DoProceed();
		return;
		}
	esc = gameObject.AddComponent<Escape>();
	esc.NeedConfirmation = false;
	// The Escape destination is set only when SETTINGS.OnlyOnePossibility() is false.
	if(!SETTINGS.OnlyOnePossibility()) esc.WhereTo =  "impulse1_gamemenu";
	BaseOffscreen = Screen.width * 0.5f;
	BaseDownOffset = Screen.width * 0.04f;
	// Engine counts other than 1 or 2 start no sequence, and OnGUI draws nothing for them.
	switch(SETTINGS.EngineCount) {
	case 1:	// ie SETTINGS.impulse1EngineNumber
		STATE.impulse1ControlType = Impulse1ControlType.BOTTOM_SLIDER;
		Impulse1UIButtons.Create();
		StartCoroutine(SequenceOneEngine());	// 1 engine
		break;
	case 2:
		STATE.impulse1ControlType = Impulse1ControlType.DUAL_BUTTONS;
		Impulse1UIButtons.Create();
		StartCoroutine(SequenceTwoEngines());	// 2 engine
		break;	
		}
	}
private void OnGUI_Header(ref Rect r, float yspacing) {
	GUI.Label(r, s_title, OurStyles.LABELCJ(fs1));
	r.y += yspacing;
	}
private void OnGUI_CommonButtons(Rect r2) {
	r2.width = Screen.width * 0.3f;
	r2.x = Screen.width * 0.1f;
	r2.height *= 1.5f;
	// Before the end SKIP loads the playing scene; afterwards REPEAT reloads this scene to run the
	// lesson again.
	if(  GUI.Button(r2, finished ? "REPEAT" : "SKIP", OurStyles.BUTTONBASE(fsb))  ) {
		AUDIO.PlayAccept();
		if(finished) {
			Application.LoadLevel(Application.loadedLevelName);
			}
		else {
			DoProceed();
			}
		}
	if( promptNext ) {
		r2.x = Screen.width * 0.6f;	// hack: here rather than OnGUI_TwoEngine so shared between one and two engine controls
		// An empty button plus a separate wiggled label keeps the click area still; the matrix
		// reset stops the wiggle spreading to later drawing.
		if(  GUI.Button(r2, string.Empty, OurStyles.BUTTONBASE(fsb))  ) {
			AUDIO.PlayAccept();
			if( finished ) DoProceed();
			else Next();
			}
		UIEffects.Wiggle(r2);
		GUI.Label(r2, finished ? "PLAY!" : "NEXT", OurStyles.LABELCJ(fsb));
		GUI.matrix = Matrix4x4.identity;
		}
	}
private void OnGUI_TwoEngines() {
	Rect r = MR.SR(0.1f, 0.05f, 0.8f, 0.09f);
	float yspacing = r.height;
	OnGUI_Header(ref r, yspacing);
	GUI.Label(r, "Use Two Thumbs\nFor Two Engines", OurStyles.LABELCJ(fs2));
	r.y += yspacing;
	r.y += yspacing;
	GUI.color = UIEffects.Glowy();	// color by itself, via OnGUI, flickers - too high refresh rate
	GUI.Label(r, s_helptext1, OurStyles.LABELCJ(fs2));
	GUI.color = Color.white;
	r.y += yspacing;
	r.y += yspacing;
	OnGUI_CommonButtons(r);
	// Thumbs rest at 18% and 82% width, 82% height, pushed outward by offscreen and down by
	// BaseDownOffset when pressed; e.g. width 1000 with offscreen 500 puts the left thumb at x =
	// -320.
	Vector2 l = new Vector2(Screen.width * 0.18f, Screen.height * 0.82f) + (-Vector2.right * offscreen) + (thumbDownLeft ? Vector2.up * BaseDownOffset : Vector2.zero);
	Vector2 rr = new Vector2(Screen.width * 0.82f, Screen.height * 0.82f) + (Vector2.right * offscreen) + (thumbDownRight ? Vector2.up * BaseDownOffset : Vector2.zero);
	if(center) {
		l.x = -Screen.width * 0.5f;
		rr.x = Screen.width * 0.45f;
		}
	DrawFinger(l, true);
	DrawFinger(rr, false);
	}
private void OnGUI_OneEngine() {
	Rect r = MR.SR(0.1f, 0.05f, 0.8f, 0.09f);
	float yspacing = r.height;
	OnGUI_Header(ref r, yspacing);
	GUI.Label(r, "Use One Finger\nFor One Engine", OurStyles.LABELCJ(fs2));
	r.y += yspacing;
	r.y += yspacing;
	GUI.color = UIEffects.Glowy();	// color by itself, via OnGUI, flickers - too high refresh rate
	GUI.Label(r, s_helptext1, OurStyles.LABELCJ(fs2));
	GUI.color = Color.white;
	r.y += yspacing;
	r.y += yspacing;
	OnGUI_CommonButtons(r);
	DrawFinger(oneFingerPos, false);
	}
private void OnGUI() {
	switch(SETTINGS.EngineCount) {
	case 1: OnGUI_OneEngine(); break;
	case 2: OnGUI_TwoEngines(); break;	
		}
	}
}
