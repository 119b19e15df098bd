/*
 * Shows the end-of-mission score sheet and sends the player to replay, a harder replay, the high
 * scores or the menu. Start resets the global time scale and starts music, then after one second
 * attaches an Escape component aimed at the game menu. OnGUI rebuilds the sheet every frame and
 * reveals one element at a time through Show, so rows appear a quarter second apart in drawing
 * order. Update and the buttons both end in DoReplay, and both ignore input for the first second
 * via age.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class impulse1_missioncomplete : MonoBehaviour {
/// <summary>
/// Seconds since this screen started, taken from unscaled time so it counts whatever Time.timeScale
/// is; it gates the Return key and the buttons.
/// </summary>
private float age;
private Escape esc;
private void DoMainmenu() {
	Application.LoadLevel("mainmenu");
	}
private void DoReplay() {
	Destroy(this);	// not necessary for scene transistion...
	Loading.GotoLevel("impulse1_playing");
	}
private void DoKickItUp() {
	// The difficulty is raised before the reload so the replayed level reads the new value; this
	// is only offered while below INSANE.
	SETTINGS.Impulse1Difficulty++;
	DoReplay();
	}
private IEnumerator Start() {
	// Time.timeScale persists across scene loads, and at 0 the WaitForSeconds below would never
	// finish because it runs on scaled time.
	Time.timeScale = 1;
	AppEventHelper.ReportAudioLevels();
	SlidingMessage.Reset();
	MUSIC.MissionCompletePlay();
	yield return new WaitForSeconds(1f);
	esc = gameObject.AddComponent<Escape>();
	esc.NeedConfirmation = false;
	esc.WhereTo = "impulse1_gamemenu";
	}
private void Update() {
	age += Time.unscaledDeltaTime;
	// Return replays only after the first second, so a key press carried over from gameplay is not
	// taken as a choice.
	if( age > 1 && Input.GetKeyDown(KeyCode.Return) ) {
		AUDIO.PlayAccept();
		DoReplay();
		return;
		}
	}
private void Box(Rect r) {
	}
private bool Show(int n) {
	// Element n shows once the level has been loaded longer than n quarter seconds, e.g. n = 4
	// appears just after 1.0 s.
	return Time.timeSinceLevelLoad > n * 0.25f;
	}
private void OnGUI() {
	Rect r = MR.SR(0.15f, 0.04f, 0.7f, 0.09f);
	Rect r2 = r;
	int i = 0;
	if( Show(i++) ) { Box(r); GUI.Label(r, "Mission Completed!", OurStyles.LABELCJ(20)); }
	float yPitch = r.height * 1.01f;
	r.y += yPitch;
	r2 = r;
	// The description box is 1.6 rows tall; score rows start at its bottom with half-height rows,
	// and the pitch shrinks to 0.7, e.g. row height h gives pitch 1.01h, then 0.707h.
	r2.height *= 1.6f;
	if( Show(i++) ) { Box(r2); GUI.Label(r2, STATE.MissionDescription, OurStyles.LABELCJ(14)); }
	r2.y += yPitch / 3f;
	int fontGrid = 12;
	int fontValue = 24;
	int fontButton = 12;
	r.y = r2.y + r2.height;
	r.height *= 0.5f;
	yPitch *= 0.7f;
	if( Show(i++) ) { Box(r); GUI.Label(r, "Mission Time:", OurStyles.LABELLJ(fontGrid)); }
	// Label and value share one rect, left- and right-justified, forming a two-column row.
	if( Show(i++) ) { GUI.Label(r, System.String.Format("{0:0.00}s", STATE.MissionElapsedTime), OurStyles.LABELRJ(fontValue)); }
	r.y += yPitch;
	if( Show(i++) ) { Box(r); GUI.Label(r, "Base Points:", OurStyles.LABELLJ(fontGrid)); }
	if( Show(i++) ) { GUI.Label(r, System.String.Format("{0:N0}", STATE.ScoreBasePoints), OurStyles.LABELRJ(fontValue)); }
	r.y += yPitch;
	// The damage branch uses four reveal indices and the perfect branch two, so every later row
	// appears half a second later when there was damage.
	if( STATE.ImpactCounter > 0 ) {
		GUI.color = new Color(1,0.7f,0);
		if( Show(i++) ) { Box(r); GUI.Label(r, "Impact damages:", OurStyles.LABELLJ(fontGrid)); }
		if( Show(i++) ) { GUI.Label(r, System.String.Format("{0}", STATE.ImpactCounter), OurStyles.LABELRJ(fontValue)); }
		r.y += yPitch;
		if( Show(i++) ) { Box(r); GUI.Label(r, "Impact Penalty:", OurStyles.LABELLJ(fontGrid)); }
		if( Show(i++) ) { GUI.Label(r, System.String.Format("-{0:N0}", STATE.ScoreImpactPenalty), OurStyles.LABELRJ(fontValue)); }
		GUI.color = Color.white;
		r.y += yPitch;
	} else {
		if( Show(i++) ) { Box(r); GUI.color = Color.green; GUI.Label(r, "No Damage Penalties...", OurStyles.LABELLJ(fontGrid)); }
		if( Show(i++) ) { GUI.Label(r, "PERFECT!", OurStyles.LABELRJ(fontGrid)); }
		GUI.color = Color.white;
		r.y += yPitch;
		}
	if( SETTINGS.MikeBrakeEnabled ) {
		if( Show(i++) ) { Box(r); GUI.color = Color.gray; GUI.Label(r, "Mike Brake Enabled...", OurStyles.LABELLJ(fontGrid)); }
		if( Show(i++) ) { GUI.Label(r, "No Bonus", OurStyles.LABELRJ(fontGrid)); }
		GUI.color = Color.white;
		r.y += yPitch;
	} else {
		GUI.color = Color.green;
		if( Show(i++) ) { Box(r); GUI.Label(r, "Mike Brake turned\nOFF Bonus:", OurStyles.LABELLJ(fontGrid)); }
		if( Show(i++) ) { GUI.Label(r, System.String.Format("+{0}", STATE.MikeBrakeOffBonus), OurStyles.LABELRJ(fontValue)); }
		GUI.color = Color.white;
		r.y += yPitch;
		}
	if( SETTINGS.EnableCameraAnchor ) {
		if( Show(i++) ) { Box(r); GUI.color = Color.gray; GUI.Label(r, "Camera Anchor Enabled...", OurStyles.LABELLJ(fontGrid)); }
		if( Show(i++) ) { GUI.Label(r, "No Bonus", OurStyles.LABELRJ(fontGrid)); }
		GUI.color = Color.white;
		r.y += yPitch;
	} else {
		GUI.color = Color.green;
		if( Show(i++) ) { Box(r); GUI.Label(r, "Camera Anchor OFF\nUltra Bonus:", OurStyles.LABELLJ(fontGrid)); }
		if( Show(i++) ) { GUI.Label(r, System.String.Format("+{0}", STATE.CameraAnchorOffBonus), OurStyles.LABELRJ(fontValue)); }
		GUI.color = Color.white;
		r.y += yPitch;
		}
	if( Show(i++) ) { Box(r); GUI.Label(r, "Final Game Score:", OurStyles.LABELLJ(fontGrid)); }
	if( Show(i++) ) {
		UIEffects.WiggleRJ(r);
		GUI.color = Color.cyan;
		GUI.Label(r, System.String.Format("{0:N0}", STATE.ScoreFinal), OurStyles.LABELRJ(fontValue));
		// Resetting the matrix keeps any transform applied for the wiggle from affecting later
		// controls.
		GUI.matrix = Matrix4x4.identity;
		GUI.color = Color.white;
		}
	r.y += yPitch;
	r = MR.SR(0.05f, 0.72f, 0.55f, 0.1f);
	if( STATE.UnlockMessage != null ) {
		GUI.color = UIEffects.Glowy(new Color(0.6f,1,0.6f));
		if( Show(i++) ) { Box(r); GUI.Label(r, STATE.UnlockMessage, OurStyles.LABELCJ(fontGrid - 2)); }
		GUI.color = Color.white;
		r.y += yPitch;
		}
	r = MR.SR(0.1f, 0.85f, 0.3f, 0.1f);	// hack: upper left corner of score frame
	if( Show(i++) ) { Box(r);
		// Buttons stay hidden for the first second, matching the Return guard in Update.
		if( age >= 1 ) {
			bool kickup = SETTINGS.Impulse1Difficulty < Impulse1DifficultyType.INSANE;
			if(  GUI.Button(r, "HIGH\nSCORES", OurStyles.BUTTONBASE(fontButton))  ) {
				AUDIO.PlayAccept();
				Application.LoadLevel("impulse1_highscores");
				}
			r.x = Screen.width * 0.6f;	// easier, just move to upper right corner and shorthand button stuff
			// The button has no text and its caption is a separate label, so a wiggle moves only
			// the caption while the click area stays put.
			if(  GUI.Button(r, string.Empty, OurStyles.BUTTONBASE(fontButton))  ) {
				AUDIO.PlayAccept();
				DoReplay();
				}
			GUI.matrix = Matrix4x4.identity;
			// Play Again wiggles only when no harder difficulty is left to offer.
			if( !kickup ) UIEffects.Wiggle(r);
			GUI.Label(r, "PLAY\nAGAIN", OurStyles.LABELCJ(fontButton));
			GUI.matrix = Matrix4x4.identity;
			if( kickup ) {
				GUI.color = Color.white;
				// The harder-replay button sits just above Play Again, raised by 1.1 of its
				// height.
				r.y -= 1.1f * r.height;
				if(  GUI.Button(r, string.Empty, OurStyles.BUTTONBASE(fontButton))  ) {
					AUDIO.PlayAccept();
					DoKickItUp();
					}
				GUI.color = UIEffects.Yellowy();
				GUI.Label(r, "KICK IT UP\nA NOTCH!", OurStyles.LABELCJ(fontButton));
				GUI.color = Color.white;
				}
		}
		}
}
}
