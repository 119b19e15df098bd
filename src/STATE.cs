/*
 * Holds game state shared across scripts as statics that persist between scenes. Setup methods
 * build the light, the ship, its controls and the follow camera, and store the objects here.
 * Scripts then read and write the flags and counters during play. At the end YouExplode or
 * CalculateFinalScore closes the run. InitGame resets the per-game flags and sets the combat
 * engine strength.
 */
using UnityEngine;

/// <summary>
/// The shared game state.
/// </summary>
public static class STATE
{
	public enum SHIPTYPE
	{
		SINGLE_ENGINE_GIMBALLED = 0,
		TWIN_ENGINE_FIXED_ROTATION_FREE = 1,
	}

	public enum LEVELTYPE
	{
		GENERATED_SPACE_TAXI = 0,
	}

	public static Color ColorLocked = new Color( 0.5f, 0.5f, 0.5f, 0.6f );

	/// <summary>
	/// One local chart per engine count, each under its own PlayerPrefs key prefix.
	/// </summary>
	public static HighScoreLocalChart hslc1 = new HighScoreLocalChart( "HighScore1Engine", 1 );
	public static HighScoreLocalChart hslc2 = new HighScoreLocalChart( "HighScore2Engine", 2 );

	/// <summary>
	/// The chart for the selected engine count.
	/// </summary>
	public static HighScoreLocalChart correctHSLC
	{
		// Any engine count other than 1 uses the two-engine chart.
		get { return SETTINGS.EngineCount == 1 ? hslc1 : hslc2; }
	}

	public static void GotoScene( string sceneName )
	{
		Application.LoadLevel( sceneName );
	}

	public static AudioVoiceSchedule AVS;
	public static CamControllerGeneric ccg;
	public static CombatControlType combatControlType;
	public static Impulse1ControlType impulse1ControlType;
	public static GameObject goLevel;
	public static GameObject goPlayer;

	public static Vector3 PlayerFinalPosition;
	public static Quaternion PlayerFinalRotation;
	/// <summary>
	/// Empty until a ship is built, which makes it five entries long.
	/// </summary>
	public static Vector3[] PlayerHistoricVelocities = new Vector3[0];

	public static bool YouAreDead;
	public static bool YouAreLanded;
	public static float YouAreLandedTime;
	public static float MissionElapsedTime;
	public static float WarningTimerTime;
	public static int ImpactCounter;

	public static int numLandingSites;
	public static int landingSiteWidth;
	public static int homeBaseLSNO;
	public static float SpaceTaxiHomeLeftX;
	public static float SpaceTaxiHomeRightX;

	public static int ScoreBasePoints;
	public static int ScoreImpactPenalty;
	public static int MikeBrakeOffBonus;
	public static int CameraAnchorOffBonus;
	public static int ScoreFinal;
	public static int LastHighScoreEngineCount;
	public static int LastHighScoreEarned;
	public static string MissionDescription;
	public static string UnlockMessage;

	/// <summary>
	/// Combat games get stronger engines.
	/// </summary>
	public static float EngineStrength = 1f;

	static WarningIndicatorController wic;

	/// <summary>
	/// Set by the landing gear in a physics step, read by the ship in the next.
	/// </summary>
	public static bool LandingGearTouchedThisStep;

	/// <summary>
	/// Clears the death, landing, impact and warning state from the previous game. Combat games set
	/// the engine strength to 1.5 instead of 1.
	/// </summary>
	public static void InitGame( bool combat )
	{
		YouAreDead = false;
		YouAreLanded = false;
		YouAreLandedTime = 0;
		LandingGearTouchedThisStep = false;
		ImpactCounter = 0;
		WarningTimerTime = 0;
		UnlockMessage = null;
		EngineStrength = combat ? 1.5f : 1f;
		if( combat )
		{
			Statistics.IncCombatModeTotalPlayCount();
		}
	}

	public static void ResetMissionTimer()
	{
		MissionElapsedTime = 0;
	}

	public static void SetupImpulse1Lighting()
	{
		GameObject go = new GameObject( "Light" );
		go.AddComponent<Light>();
		go.transform.rotation = Quaternion.Euler( 50, -30, 0 );
	}

	/// <summary>
	/// Builds the ship for SETTINGS.ShipType on the play plane, with the controls that fly it.
	/// </summary>
	public static void SetupImpulse1PlayerShip()
	{
		// The single gimballed ship gets the slider controls; the twin-engine ship gets the two
		// buttons.
		bool single = SETTINGS.ShipType == SHIPTYPE.SINGLE_ENGINE_GIMBALLED;
		impulse1ControlType = single ? Impulse1ControlType.BOTTOM_SLIDER : Impulse1ControlType.DUAL_BUTTONS;
		Impulse1UIButtons.Create();

		goPlayer = new GameObject( "Player" );
		goPlayer.tag = "Player";
		goPlayer.layer = LayerMask.NameToLayer( "Player" );
		Rigidbody rb = goPlayer.AddComponent<Rigidbody>();
		// Keeps the ship on its z plane and lets it turn only about z.
		rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;

		GameObject hull = GameObject.CreatePrimitive( PrimitiveType.Cube );
		hull.name = "Hull";
		hull.layer = goPlayer.layer;
		hull.transform.SetParent( goPlayer.transform );
		hull.transform.localPosition = new Vector3( 0, 0.5f, 0 );
		hull.transform.localScale = new Vector3( 1.6f, 0.8f, 1f );
		hull.AddComponent<DamageTaker>();

		GameObject gear = new GameObject( "LandingGear" );
		gear.layer = goPlayer.layer;
		gear.transform.SetParent( goPlayer.transform );
		// The hull's centre is 0.5 up and it is 0.8 tall, so it spans 0.1 to 0.9. This 0.2-tall
		// box at the origin spans -0.1 to 0.1, just below the hull.
		gear.AddComponent<BoxCollider>().size = new Vector3( 1.4f, 0.2f, 1f );
		gear.AddComponent<LandingGearSensor>();

		// Five velocities, which Impulse1Engines shifts once per physics step.
		PlayerHistoricVelocities = new Vector3[5];
		Impulse1Engines engines = goPlayer.AddComponent<Impulse1Engines>();
		engines.Build( single );
		if( PerformanceConfiguration.EnableEngineFlarepoint )
		{
			for( int i = 0; i < engines.Engines.Length; i++ )
			{
				// Each lambda captures its own copy of the index. Capturing i itself would leave
				// every closure reading its final value, which is past the end of Power.
				int n = i;
				FlarepointSizerDriver.Attach( new GameObject( "Flarepoint" ), engines.Engines[i], () => engines.Power[n] );
			}
		}
	}

	/// <summary>
	/// Puts the ship at a random child of the level's "Starts".
	/// </summary>
	public static void RandomizePlayerStartLocation()
	{
		Transform starts = goLevel.transform.Find( "Starts" );
		// The integer Random.Range excludes its upper bound, so each child of Starts can be
		// chosen.
		Transform start = starts.GetChild( Random.Range( 0, starts.childCount ) );
		goPlayer.transform.position = start.position;
		// Rotation and velocity are reset as well, so the ship starts upright and at rest.
		goPlayer.transform.rotation = Quaternion.identity;
		goPlayer.GetComponent<Rigidbody>().velocity = Vector3.zero;
	}

	public static void SetupImpulse1Camera()
	{
		Camera cam = Camera.main;
		CamFollow cf = cam.gameObject.AddComponent<CamFollow>();
		cf.snappiness = 0.1f;
		// 25 units behind and 2 above the ship. The camera is placed there at once rather than
		// easing in from its old position.
		cf.offset = new Vector3( 0, 2, -25 );
		cam.transform.position = goPlayer.transform.position + cf.offset;
		cam.backgroundColor = Color.black;
		ccg = cf;
	}

	public static void WarningInitWave()
	{
		WarningTimerTime = 0;
		wic = new GameObject( "WarningIndicatorController" ).AddComponent<WarningIndicatorController>();
	}

	public static void SetWicWarning( bool on )
	{
		// Before WarningInitWave has run there is no indicator, so this does nothing and
		// GetWicWarning returns false.
		if( wic != null )
		{
			wic.SetWarning( on );
		}
	}

	public static bool GetWicWarning()
	{
		return wic != null && wic.GetWarning();
	}

	/// <summary>
	/// The landing gear touches something landable; it tells that object it is landed upon.
	/// </summary>
	public static void LandingGearTouched( GameObject go )
	{
		// Impulse1Engines copies the step flag into YouAreLanded in the next FixedUpdate and then
		// clears it, so contact must repeat in every step to stay landed.
		LandingGearTouchedThisStep = true;
		YouAreLanded = true;
		LandedUponSensor lus = go.GetComponent<LandedUponSensor>();
		if( lus != null )
		{
			lus.NotifyLandedUpon( goPlayer );
		}
	}

	public static void YouExplode()
	{
		// Only the first explosion counts, and nothing happens once the ship is gone.
		if( YouAreDead || goPlayer == null )
		{
			return;
		}
		YouAreDead = true;
		YouAreLanded = false;
		// Kept so the final pose can still be read after the ship is destroyed at the end of this
		// method.
		PlayerFinalPosition = goPlayer.transform.position;
		PlayerFinalRotation = goPlayer.transform.rotation;
		new GameObject( "ExplodingPlayerReplica" ).AddComponent<ExplodingPlayerReplica>();
		new GameObject( "CameraFlashRed" ).AddComponent<CameraFlashRed>();
		AUDIO.PlayBoom();
		AUDIO.SetEngineLevel( 0 );
		SetWicWarning( false );
		CamFollow.ShakeThisCamera( 1.0f, 0.4f );
		Object.Destroy( goPlayer );
	}

	/// <summary>
	/// Scores the mission and enters it in the chart of its engine count.
	/// </summary>
	public static void CalculateFinalScore()
	{
		int engines = SETTINGS.EngineCount;
		int difficulty = (int)SETTINGS.Impulse1Difficulty;
		// Base points fall by 50 per second with a floor of 2000, which is reached at 160 seconds.
		// Example: difficulty value 1, one engine, 60 seconds gives 2 * 2 * max(2000, 7000) =
		// 28000.
		ScoreBasePoints = (int)((1 + difficulty) * (engines == 1 ? 2 : 1) * Mathf.Max( 2000f, 10000f - MissionElapsedTime * 50f ));
		ScoreImpactPenalty = ImpactCounter * 500;
		MikeBrakeOffBonus = SETTINGS.MikeBrakeEnabled ? 0 : 5000;
		CameraAnchorOffBonus = SETTINGS.EnableCameraAnchor ? 0 : 10000;
		// Only the base after penalties is kept from going below zero; the bonuses are added
		// afterwards. Continuing the example, 3 impacts give 28000 - 1500 = 26500, plus 5000 with
		// the brake off and 10000 with the camera anchor off.
		ScoreFinal = Mathf.Max( 0, ScoreBasePoints - ScoreImpactPenalty ) + MikeBrakeOffBonus + CameraAnchorOffBonus;
		MissionDescription = string.Format( "{0}\n{1} Difficulty", SETTINGS.EngineDescription( engines ), SETTINGS.Impulse1Difficulty );
		// The score is recorded as the last one earned whether or not it made the chart.
		correctHSLC.AddScore( ScoreFinal );
		LastHighScoreEngineCount = engines;
		LastHighScoreEarned = ScoreFinal;
	}

	public static void SynthesizeTestScoreValues()
	{
		// The float range gives 30 to 150 seconds, and the integer range gives 0 to 3 impacts.
		MissionElapsedTime = Random.Range( 30f, 150f );
		ImpactCounter = Random.Range( 0, 4 );
		UnlockMessage = null;
	}

	/// <summary>
	/// Callers pass the new count of unlocked difficulties, so the one just unlocked is one less.
	/// </summary>
	public static void AnnounceNewUnlock( string engineDescription, Impulse1DifficultyType difficulty )
	{
		// A caller passing 2 announces difficulty 1. A value at or past MAXIMUM announces nothing.
		Impulse1DifficultyType unlocked = difficulty - 1;
		if( unlocked < Impulse1DifficultyType.MAXIMUM )
		{
			UnlockMessage = string.Format( "Unlocked: {0} {1}!", engineDescription, unlocked );
		}
	}
}
