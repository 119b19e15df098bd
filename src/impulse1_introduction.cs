/*
 * Types a story in a green, computer-style skin at 18 characters per second with a blinking
 * cursor, then moves on to the main menu. Update derives the shared character count from age. With
 * SFX enabled, three coroutines read that count: a looping typing sound that restarts loud at each
 * new line, a final blast near the end, and an eerie buildup removed once the text is complete.
 * The first click, Return or Space reveals the whole story; the next one proceeds, as do 15 idle
 * seconds after the end.
 */
using UnityEngine;
using System.Collections;

public class impulse1_introduction : MonoBehaviour
{
public AudioClip ac_computerizing;
public AudioClip ac_eerie_buildup;
public AudioClip ac_final_blast;

	bool proceeding;
	float age;
	int characters;
	float CursorBlinkRatePerSecond = 3.0f;
	float CharactersPerSecond = 18.0f;
	GUISkin myskin;
	/// <summary>
	/// Sets proceeding so OnGUI shows "Loading..." for a frame before the main menu loads.
	/// </summary>
	IEnumerator DoProceedCoRo(){
		proceeding = true;
		yield return null;
		Application.LoadLevel("mainmenu");
	}
	float timeWeveBeenReady;

	int prevEOL;
	bool triggerSOL;

	/// <summary>
	/// The TV configuration drops the blank lines between sentences, which changes Length. That is
	/// why every threshold reads story1.Length rather than a fixed number.
	/// </summary>
	string story1 {
		get {
			string n = "\n";
			if (UnitySingleton<configure>.Instance.TV){
				n = string.Empty;
			}
			return "STATUS REPORT: FENVOLIX GAMES H.Q.\n" + n + "The soda machines are on overload.\n" + n + "The profit-sharing plan has flatlined.\n" + n + "Coffee service has been suspended.\n" + n + "Disappointed managers are streaming in.\n" + n + "A technical state of panic exists.\n" + n + "High-pressure carbonated syrup and\narbitrary design decrees menace the\nweary employees at every meeting.\n" + n + "Their only hope is a daring eleventh-\nhour rescue by an ex-employee.\n\n        GOOD LUCK EVERYBODY!";
		}
	}

	IEnumerator ComputerizingSoundFading(){
		AudioSource az = new GameObject().AddComponent<AudioSource>();
		az.clip = ac_computerizing;
		az.loop = true;
		az.Play();
		float fadeout = 1.6f;
		// Update sets triggerSOL whenever the newline count changes. Each time, the timer
		// restarts, so volume jumps back to 0.2 and fades to 0 over 1.6 s. For example, 0.8 s into
		// a line the volume is 0.1.
		triggerSOL = true;
		float timer = 0.0f;
		while (true){
			if (triggerSOL){
				triggerSOL = false;
				timer = 0f;
			}
			float perc = timer / fadeout;
			timer += Time.deltaTime;
			if (perc>1.0f){
				perc = 1.0f;
			}
			az.volume = (1.0f-perc) * 0.2f;
			yield return null;
		}
	}

	IEnumerator FinalBlast(){
		while (true){
		    // Plays once when 25 or fewer characters remain to be typed, then ends.
		    if (characters >= story1.Length - 25) {
		        AudioSource.PlayClipAtPoint(ac_final_blast, Vector3.zero);
		        yield break;
			}
		    yield return null;
		}
	}

	IEnumerator PlayEerie(){
		AudioSource az = new GameObject("az:eerie").AddComponent<AudioSource>();
		az.clip = ac_eerie_buildup;
		az.loop = false;
		az.Play();

		while (characters < story1.Length) {
			yield return null;
		}
		// Waits 0.3 s after the text is fully typed, then destroys the eerie buildup's object.
		yield return new WaitForSeconds(0.3f);//trim off end of sound
		Destroy(az.gameObject);
	}
	
	void Start ()
	{
		if (SETTINGS.EnableSFX){
			StartCoroutine(ComputerizingSoundFading());
			StartCoroutine(FinalBlast());
			StartCoroutine(PlayEerie());
		}
		age = 0f;
		myskin = Instantiate(Resources.Load("GUISkins/computer")) as GUISkin;
		// Scales the skin's font sizes by screen width relative to OurStyles.NotionalPointWidth.
		int nfs = (int) (myskin.label.fontSize * Screen.width / OurStyles.NotionalPointWidth);
		int bfs = (int) (myskin.button.fontSize * Screen.width / OurStyles.NotionalPointWidth);
		myskin.label.alignment = TextAnchor.UpperLeft;
		if (UnitySingleton<configure>.Instance.Monitor){
			int npt = 10;
			bfs = (npt * bfs) / 10;
			nfs = (npt * nfs) / 10;
		}
		myskin.label.fontSize = nfs;
		myskin.button.fontSize = bfs;
	}

	void ShowAllText(){
		// The story is fully shown once age reaches Length / CharactersPerSecond; this value lies
		// far above that.
		age = story1.Length * CharactersPerSecond;
	}

	int CountChars(string s, char c){
		int sum = 0;
		for (int j=0;j<s.Length;j++){
			if (s[j]==c){
				sum++;
			}
		}
		return sum;
	}
	
	void Update ()
	{
		if (!Application.isWebPlayer){
			if (Input.GetKeyDown(KeyCode.Escape)){
				Application.LoadLevel("quitapp");
				return;
			}
		}
		age += Time.deltaTime;
		// For example, after 2 seconds 36 characters are shown.
		characters = (int) (age * CharactersPerSecond);
		string s = story1;
		if (characters < s.Length){
			s = story1.Substring(0, characters);
		}
		int eol = CountChars(s, '\n');
		if (eol != prevEOL){
			prevEOL = eol;
			triggerSOL = true;
		}

		if (characters < story1.Length) {
			timeWeveBeenReady = 0f;
		} else {
			timeWeveBeenReady += Time.deltaTime;
			// Once the text is complete, 15 seconds without input move on to the main menu.
			if (timeWeveBeenReady>=15.0f){
				StartCoroutine (DoProceedCoRo ());
			}
		}
		if (Input.GetMouseButtonDown (0) || Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.Space)) {
			if (characters < story1.Length) {
				ShowAllText();
			} else {
				StartCoroutine (DoProceedCoRo ());
			}		
		}
	}

	void OnGUI() {
		if (proceeding){
			GUI.Label(new Rect(0.2f * Screen.width, 0.35f * Screen.height, 0.6f * Screen.width, 0.10f * Screen.height), "Loading...", OurStyles.LABELCJ(14));
		} else {
			GUI.skin = myskin;
			string s = story1;
			if (characters < s.Length){
				s = story1.Substring(0, characters);
			}
			// The cursor shows during the second half of each one-third-second blink period.
			if (age * CursorBlinkRatePerSecond - Mathf.Floor(age * CursorBlinkRatePerSecond) > 0.5f) {
				s += "_";
			}
			GUI.skin = myskin;
			GUI.color = Color.green;
			GUI.matrix = Matrix4x4.identity;
				// Wider screens squash the text vertically: a height/width ratio below 1.7 gives
				// 0.9, and below 1.4 gives 0.85. For example, 1080/1920 = 0.5625 gives 0.85, or
				// 0.765 on a Windows player.
				float whRatio = ((float)Screen.height / Screen.width);
				Vector2 factors = Vector2.one;
				if (whRatio<1.7f) {
					factors = new Vector2(1f,0.9f);
				}
				if (whRatio<1.4f) {
					factors = new Vector2(1f,0.85f);
				}
			Rect r = MR.SR(0.05f, 0.01f, 0.9f, 0.98f/factors.y);
				if (UnitySingleton<configure>.Instance.Monitor){
					r = MR.SR(0.0f, 0.1f, 0f, 0.8f/factors.y);
					r.width = r.height * 0.7f;
					r.x = (Screen.width - r.width)/2f;
				}
			if (Application.platform==RuntimePlatform.WindowsPlayer) {
					factors.y *= 0.9f;
				}
			// Dividing by the factor lets the rect still reach the screen bottom after
			// ScaleAroundPivot shrinks it about its top-left corner.
			r.height = (Screen.height - r.y)/factors.y;
			GUIUtility.ScaleAroundPivot (factors, new Vector2 (r.x, r.y));
			GUI.Label (r, s);
			GUI.skin = null;
		}
	}
}
