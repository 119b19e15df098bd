using System;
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

	public static HighScoreLocalChart hslc1 = new HighScoreLocalChart( "HighScore1Engine", 1 );
	public static HighScoreLocalChart hslc2 = new HighScoreLocalChart( "HighScore2Engine", 2 );

	/// <summary>
	/// The chart for the selected engine count.
	/// </summary>
	public static HighScoreLocalChart correctHSLC
	{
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

	public static void InitGame( bool combat ) { throw new NotImplementedException(); }
	public static void ResetMissionTimer() { throw new NotImplementedException(); }
	public static void SetupImpulse1Lighting() { throw new NotImplementedException(); }
	public static void SetupImpulse1PlayerShip() { throw new NotImplementedException(); }
	public static void RandomizePlayerStartLocation() { throw new NotImplementedException(); }
	public static void SetupImpulse1Camera() { throw new NotImplementedException(); }
	public static void WarningInitWave() { throw new NotImplementedException(); }
	public static void SetWicWarning( bool on ) { throw new NotImplementedException(); }
	public static bool GetWicWarning() { throw new NotImplementedException(); }
	public static void LandingGearTouched( GameObject go ) { throw new NotImplementedException(); }
	public static void YouExplode() { throw new NotImplementedException(); }
	public static void CalculateFinalScore() { throw new NotImplementedException(); }
	public static void SynthesizeTestScoreValues() { throw new NotImplementedException(); }
	public static void AnnounceNewUnlock( string engineDescription, Impulse1DifficultyType difficulty ) { throw new NotImplementedException(); }
}
