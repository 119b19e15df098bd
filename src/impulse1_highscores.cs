/*
 * Shows two local high-score columns: double engine from STATE.hslc2 and single engine from
 * STATE.hslc1. Scores reveal one after another as age grows, and the entry matching the last
 * earned score is wiggled. A hold-to-erase area clears both charts after five seconds of
 * continuous pressing. OnGUI recomputes the erase rect each call, and Update reads it to track the
 * hold and disable the Escape component while a hold is in progress.
 */
using UnityEngine;

public class impulse1_highscores : MonoBehaviour
{
	const int numScores = 16;

	enum ShowMode { HighScores, Statistics, MAXIMUM };
	const float MaxEraseTimer = 5.0f;
	Escape esc;
	ShowMode CurrentShowMode;
	Rect r_erase;
	float eraseTimer;
	float age;
	
	void Start ()
	{
		CurrentShowMode = ShowMode.HighScores;
		esc = gameObject.AddComponent<Escape>();
		esc.NeedConfirmation = false;
	}

	/// <summary>
	/// Item n appears n × 0.05 seconds after the scene opens. For example, the tenth shown score (n
	/// = 9) appears at 0.45 s.
	/// </summary>
	bool Show(int n){
		return age > (n * 0.05f);
	}

	/// <summary>
	/// Flips the mouse y because Input.mousePosition counts from the bottom while GUI rects count
	/// from the top. Releasing or leaving the area resets the timer. Reaching MaxEraseTimer clears
	/// both charts and resets the timer.
	/// </summary>
	void Update_EraseAll(){
		if (Input.GetMouseButton(0)){
			Vector2 mp = Input.mousePosition;
			mp.y = Screen.height - mp.y;
			if (r_erase.Contains(mp)){
				eraseTimer += Time.deltaTime;
				if (eraseTimer>=MaxEraseTimer){
					STATE.hslc1.ClearAll();
					STATE.hslc2.ClearAll();
					eraseTimer = 0.0f;
				}
				return;
			}
		}
		eraseTimer = 0.0f;
	}

	void Update(){
		age += Time.unscaledDeltaTime;
		// Before the first OnGUI call the rect has zero width, so no erase check runs.
		if (r_erase.width > 0f)
			Update_EraseAll();
		esc.enabled = eraseTimer==0.0f;
	}
	
	void OnGUI_EraseAll(){
		r_erase = MR.SRS(0.79f,0.01f,0.2f,0.10f);
		GUI.color = new Color(0.6f,0.6f,0.2f);
		if (eraseTimer>0.0f){
			GUI.color = Color.yellow;
		}
		GUI.Label(r_erase, "Hold here to\nerase ALL.", OurStyles.LABELCJ(12));
		Rect r = MR.SR(0f,0f,1f,1f);
		// The red overlay grows with the hold. For example, after 2.5 of 5 seconds it covers half
		// the screen width.
		if (eraseTimer>0.0f){
			r.width *= eraseTimer / MaxEraseTimer;
			GUI.depth = 100;
			GUI.color = new Color(1f,0f,0f,0.3f);
			GUI.DrawTexture(r, LAZY.t2d_white32x32);
		}
	}
	
	void OnGUI_StatsToggle() {
		GUI.color = Color.white;
		float m = Mathf.Min(Screen.width, Screen.height) * 0.10f;
		Rect toggler = MR.SR(0.01f, 0.99f, 0f, 0f);
		toggler.width = m;
		toggler.height = m;
		toggler.y -= m;
		if (GUI.Button(toggler, "Stats", OurStyles.BUTTONBASE(12))) {
			CurrentShowMode = CurrentShowMode + 1;
			if (CurrentShowMode >= ShowMode.MAXIMUM) {
				CurrentShowMode = ShowMode.HighScores;
			}
		}
	}

	Rect topRect(){
 		return MR.SR (0.1f, 0.02f, 0.8f, 0.13f);
	}
	
	void OnGUI_HighScores() {
		GUI.Label(topRect(), "Employee Rescue\nHigh Scores", OurStyles.LABELCJ(16));
		
		GUI.color = Color.white;
		if (esc.enabled && Application.platform==RuntimePlatform.IPhonePlayer){
			Rect leaderboard = esc.r;
			leaderboard.y += leaderboard.height * 1.2f;
			if (GUI.Button(leaderboard, LAZY.t2d_gamecenter, OurStyles.BUTTONBASE(10))){
				HighScoreSocial.AuthenticateAndShowLeaderboardUI(STATE.correctHSLC.KeyPrefix);
			}
		}
		int n = 0;
		// K = 0 is the double-engine column and K = 1 the single-engine column. Note that hslc2
		// pairs with K = 0.
		for (int K = 0; K < 2; K++) {
			Rect column = MR.SR (0.15f + 0.4f * K, 0f, 0.3f, 0f);
			bool ZeroPointsOnly = true;
			for (int j = 0; j < numScores; j++) {
				GUI.matrix = Matrix4x4.identity;
				// Spreads 16 rows from y 0.22 down to 0.92, since j / 15 runs from 0 to 1.
				Rect row = MR.SR (0f, 0.22f + 0.7f * j / (numScores - 1f), 0.0f, 0.06f);
				Rect rn = column;
				rn.y = row.y;
				rn.height = row.height;
				string score = null;
				if (j == 0) {
					Rect rt = rn;
					rt.y -= Screen.height * 0.06f;
					rt.height = row.height;
					GUI.color = Color.cyan;
					GUI.Label(rt, (K==0 ? "Double\nEngine" : "Single\nEngine"), OurStyles.LABELRJ (12));
				}
				GUI.color = Color.white;
				// Odd rows are drawn light gray to stripe the list.
				if ((j&1)!=0){
					GUI.color = new Color(0.8f,0.8f,0.8f);
				}
				HighScoreLocalChart hslc = STATE.hslc1;
				if (K==0){
					hslc = STATE.hslc2;
				}
				int n1 = hslc.GetScore (j);
				// Only positive scores are shown. n advances only for shown scores, so the reveal
				// order skips empty slots across both columns.
				if (n1 > 0) {
					ZeroPointsOnly = false;
					score = string.Format ("{0:N0}", n1);
				}
				GUI.matrix = Matrix4x4.identity;
				if (score != null) {
					if (Show(n++)){
						GUI.matrix = Matrix4x4.identity;
						// Every entry in the chart for the last engine count whose value equals
						// the last earned score is highlighted, so equal scores all wiggle.
						if (hslc.EngineCount==STATE.LastHighScoreEngineCount && n1==STATE.LastHighScoreEarned){
							UIEffects.WiggleRJ(rn);
							GUI.color = new Color(0.7f,1f,1f);
						}
						GUI.Label (rn, score, OurStyles.LABELRJ (16));
					}
					GUI.matrix = Matrix4x4.identity;
				}
			}
			if (ZeroPointsOnly) {
				Rect REZ = MR.SR(0.0f, 0.4f, 0f, 0.2f);
				REZ.x = column.x;
				REZ.width = column.width;
				GUI.color = UIEffects.Glowy(new Color(1f,1f,0.5f));
				GUI.Label(REZ, "No high\nscores", OurStyles.LABELRJ (14));
				r_erase.width = 0f;
			}
		}
	}

	void OnGUI() {
		CurrentShowMode = ShowMode.HighScores;
		switch (CurrentShowMode) {
		case ShowMode.HighScores:
			OnGUI_HighScores();
			break;
		case ShowMode.Statistics:
			break;
		}
		
		OnGUI_EraseAll();
	}
}
