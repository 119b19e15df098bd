/*
 * Stores player options and progress in Unity PlayerPrefs through static properties, each reading
 * an integer or float under its own key and falling back to a default when the key is absent.
 * Several getters clamp or substitute values so callers always get a usable range, while most
 * setters write the raw value. The advertising counters are bypassed whenever AdvertisingEnabled
 * returns false. Difficulty unlocking reads EngineCount and Impulse1Difficulty, raises the unlock
 * count for that engine and reports each unlock through STATE.AnnounceNewUnlock.
 */
using System;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;


public static class SETTINGS
{
	/// <summary>
	/// Count reported by the two ad-received counters while advertising is disabled.
	/// </summary>
	const int MAXADVERTISEMENTS = 999999;
	static string s_OnReceiveAdSinceConfig = "OnReceiveAdSinceConfig";
	static string s_OnReceiveAdLifetime = "OnReceiveAdLifetime";
	static string s_OnFailedToReceiveAd = "OnFailedToReceiveAd";

	/// <summary>
	/// While advertising is disabled the getter returns MAXADVERTISEMENTS and the setter drops the
	/// write, so the stored count is neither read nor changed.
	/// </summary>
	public static int OnReceiveAdSinceConfig {
		get {
			if(!AdvertisingEnabled())
				return MAXADVERTISEMENTS;
			return PlayerPrefs.GetInt(s_OnReceiveAdSinceConfig, 0);
		}
		set {
			if(!AdvertisingEnabled())
				return;
			PlayerPrefs.SetInt(s_OnReceiveAdSinceConfig, value);
		}
	}
	public static int OnReceiveAdLifetime {
		get {
			if(!AdvertisingEnabled())
				return MAXADVERTISEMENTS;
			return PlayerPrefs.GetInt(s_OnReceiveAdLifetime, 0);
		}
		set {
			if(!AdvertisingEnabled())
				return;
			PlayerPrefs.SetInt(s_OnReceiveAdLifetime, value);
		}
	}
	/// <summary>
	/// Unlike the received counters, the failure count reads as 0 while advertising is disabled.
	/// </summary>
	public static int OnFailedToReceiveAd {
		get {
			if(!AdvertisingEnabled())
				return 0;
			return PlayerPrefs.GetInt(s_OnFailedToReceiveAd, 0);
		}
		set {
			if(!AdvertisingEnabled())
				return;
			PlayerPrefs.SetInt(s_OnFailedToReceiveAd, value);
		}
	}
	// A debouce timer to keep the buttons from repeating
	public const float DebounceTime = 1.00f;
	const string s_ShipType = "ShipType";
	const string s_ShipGimbalNumber = "ShipGimbalNumber";
	const string s_ShipFixedNumber = "ShipFixedNumber";
	const string s_LevelType = "LevelType";
	const string s_LevelNumber = "LevelNumber";
	const string s_AvailableSingleEngineDifficulties = "AvailableSingleEngineDifficulties4";
	const string s_AvailableDoubleEngineDifficulties = "AvailableDoubleEngineDifficulties4";
	const string s_EngineThrottleResponsiveness = "EngineThrottleResponsiveness";
	const string s_EngineCount = "EngineCount";
	const string s_Impulse1Difficulty = "Impulse1Difficulty";
	const string s_CombatLevelCursor = "CombatLevelCursor";
	static string s_SwapControlsBottomSlider = "SwapControlsBottomSlider";
	static string s_SwapControlsDualButtons = "SwapControlsDualButtons";

	public static STATE.SHIPTYPE ShipType {
		// A missing key reads as 1, cast to SHIPTYPE.
		get { return (STATE.SHIPTYPE)PlayerPrefs.GetInt(s_ShipType, 1); }
		set { PlayerPrefs.SetInt(s_ShipType, (int)value); }
	}
	public static int ShipGimbalNumber {
		get { return PlayerPrefs.GetInt(s_ShipGimbalNumber, 0); }
		set { PlayerPrefs.SetInt(s_ShipGimbalNumber, value); }
	}
	public static int ShipFixedNumber {
		get { return PlayerPrefs.GetInt(s_ShipFixedNumber, 0); }
		set { PlayerPrefs.SetInt(s_ShipFixedNumber, value); }
	}
	public static STATE.LEVELTYPE LevelType {
		get { return (STATE.LEVELTYPE)PlayerPrefs.GetInt(s_LevelType, 0); }
		set { PlayerPrefs.SetInt(s_LevelType, (int)value); }
	}
	public static int LevelNumber {
		get { return PlayerPrefs.GetInt(s_LevelNumber, 0); }
		set { PlayerPrefs.SetInt(s_LevelNumber, value); }
	}
	/// <summary>
	/// On a fresh install the double-engine count reads 1 and the single-engine count reads 0, so
	/// this is true until a second double-engine difficulty or any single-engine difficulty is
	/// unlocked.
	/// </summary>
	public static bool OnlyOnePossibility()
	{
		return AvailableDoubleEngineDifficulties == 1 && AvailableSingleEngineDifficulties == 0;
	}
	/// <summary>
	/// Only the branch matching the current EngineCount can fire, so each call unlocks at most one
	/// step for that engine. For example, with two engines, AvailableDoubleEngineDifficulties at 2
	/// and Impulse1Difficulty at 1 or higher, the count becomes 3, the single engine is unlocked at
	/// 1 if it was 0, and difficulty 3 is announced.
	/// </summary>
	public static void UnlockAppropriateNextDifficulty()
	{
		// The unlock count minus one is the highest unlocked difficulty, so the next one opens
		// only when the current difficulty is at or above it.
		if(EngineCount == 1 && Impulse1Difficulty >= (Impulse1DifficultyType) AvailableSingleEngineDifficulties - 1)
		{
			++AvailableSingleEngineDifficulties;
			STATE.AnnounceNewUnlock(EngineDescription(EngineCount), (Impulse1DifficultyType)AvailableSingleEngineDifficulties);
		}
		if(EngineCount == 2 && Impulse1Difficulty >= (Impulse1DifficultyType) AvailableDoubleEngineDifficulties - 1)
		{
			++AvailableDoubleEngineDifficulties;
			
			// If we have reached a sufficient level of insanity with two engines
			// then we must have the single engine unlocked so that the player can learn it as well
			if(AvailableDoubleEngineDifficulties >= 3 && AvailableSingleEngineDifficulties == 0)
				AvailableSingleEngineDifficulties = 1;
			
			STATE.AnnounceNewUnlock(EngineDescription(EngineCount), (Impulse1DifficultyType)AvailableDoubleEngineDifficulties);
		}
	}

    public static int AvailableSingleEngineDifficulties
    {
        get
        {
			return PlayerPrefs.GetInt(s_AvailableSingleEngineDifficulties, 0);
        }
        set
        {
            PlayerPrefs.SetInt(s_AvailableSingleEngineDifficulties, value);
        }
    }
    public static int AvailableDoubleEngineDifficulties
    {
        get
        {
			// Floored at 1 so at least one double-engine difficulty always reads as available,
			// even if a lower value was stored.
			int ret = PlayerPrefs.GetInt(s_AvailableDoubleEngineDifficulties, 1);
			if(ret < 1)
				ret = 1;
			return ret;
        }
        set
        {
            PlayerPrefs.SetInt(s_AvailableDoubleEngineDifficulties, value);
        }
    }
	/// <summary>
	/// Any engine value other than 2 reports the single-engine count.
	/// </summary>
	public static int MaxDifficultyAvailable(int engine)
	{
		if(engine == 2)
			return AvailableDoubleEngineDifficulties;
		else
			return AvailableSingleEngineDifficulties;
	}
	public static float EngineThrottleResponsiveness {
		get {
			// An unset key reads 0, which the clamp raises to 0.1, so the result always lies
			// between 0.1 and 1. The setter stores the value unclamped.
			float ret = PlayerPrefs.GetFloat(s_EngineThrottleResponsiveness, 0.00f);
			if(ret < 0.1f)
				ret = 0.1f;
			if(ret > 1.00f)
				ret = 1.00f;
			
			return ret;
		}
		set { PlayerPrefs.SetFloat(s_EngineThrottleResponsiveness, value); }
	}
	public static bool SwapControlsBottomSlider
	{
		get { return PlayerPrefs.GetInt(s_SwapControlsBottomSlider, 0) != 0; }
		set { PlayerPrefs.SetInt(s_SwapControlsBottomSlider, value ? 1 : 0); }
	}
	public static bool SwapControlsDualButtons
	{
		get { return PlayerPrefs.GetInt(s_SwapControlsDualButtons, 1) != 0; }
		set { PlayerPrefs.SetInt(s_SwapControlsDualButtons, value ? 1 : 0); }
	}

	/// <summary>
	/// Volume tables indexed by BGMValue and SFXValue. Index 0 is silence and the last index is
	/// full volume.
	/// </summary>
	static float[] BGMVolumes = new float[] { 0f, 0.2f, 0.4f, 1f };
	static float[] SFXVolumes = new float[] { 0f, 0.3f, 0.6f, 1f };
	
	#region Proper definitions for BGM and SFX Volumes
    static string s_SFXValue = "SFXValue";
    static string s_BGMValue = "BGMValue";

	public static float SFXVolume {
        get
        {
			// SFXValue is already clamped to 0..3, so this lookup always hits the table. The
			// default index 3 gives 1f.
			if(SFXValue >= 0 && SFXValue <= SFXVolumes.Length)
				return SFXVolumes[SFXValue];
			return 1.0f;
        }
    }
    public static float BGMVolume {
        get
        {
			// The default BGM index of 1 gives 0.2f.
			if(BGMValue >= 0 && BGMValue <= BGMVolumes.Length)
				return BGMVolumes[BGMValue];
			return 1.0f;
        }
    }
    public static int SFXValue {
        get
        {
			// Stored indices are clamped on read, so a negative value reads as 0 and anything
			// above 3 reads as 3.
			int ret = PlayerPrefs.GetInt(s_SFXValue, 3);
			if(ret < 0)
				ret = 0;
			if(ret > SFXVolumes.Length - 1)
				ret = SFXVolumes.Length - 1;
			
			return ret;
        }
        set
        {
			// Setting past the last index wraps to 0, so stepping from 3 to 4 stores 0 (mute).
			// Negative values are stored as given and read back as 0.
			if(value >= SFXVolumes.Length)
				value = 0;
            PlayerPrefs.SetInt(s_SFXValue, value);
        }
    }
    public static int BGMValue {
        get
        {
			int ret = PlayerPrefs.GetInt(s_BGMValue, 1);
			if(ret < 0)
				ret = 0;
			if(ret > BGMVolumes.Length - 1)
				ret = BGMVolumes.Length - 1;
			
			return ret;
        }
        set
        {
			// Same wraparound as SFXValue: any index of 4 or more is stored as 0.
			if(value >= BGMVolumes.Length)
				value = 0;
            PlayerPrefs.SetInt(s_BGMValue, value);
		}
	}
	#endregion

    public static bool EnableSFX
    {
        get {
			// True for every index except 0, because 0 is the only zero-volume entry in the table.
			return SFXValue > 0;
        }
    }
    public static bool EnableBGM
    {
        get {
			return BGMValue > 0;
        }
    }
	static string s_MikeBrakeEnabled = "MikeBrakeEnabled2";
	public static bool MikeBrakeEnabled {
		get { return PlayerPrefs.GetInt(s_MikeBrakeEnabled, 1) != 0; }
		set { PlayerPrefs.SetInt(s_MikeBrakeEnabled, value ? 1 : 0); }
	}
	static string s_EnableRibbonGround = "EnableRibbonGround";
	public static bool EnableRibbonGround {
		get { return PlayerPrefs.GetInt(s_EnableRibbonGround, 0) != 0; }
		set { PlayerPrefs.SetInt(s_EnableRibbonGround, value ? 1 : 0); }
	}
	static string s_EnableCenterButton = "EnableCenterButton";
	public static bool EnableCenterButton {
		get { return PlayerPrefs.GetInt(s_EnableCenterButton, 1) != 0; }
		set { PlayerPrefs.SetInt(s_EnableCenterButton, value ? 1 : 0); }
	}
	public static string EngineDescription(int count)
	{
		return (count == 2)? "Double Engine":"Single Engine";
	}

	public static int EngineCount {
		// A missing key reads as 2, so a fresh install starts on the double-engine path.
		get { return PlayerPrefs.GetInt(s_EngineCount, 2);}
		set { PlayerPrefs.SetInt(s_EngineCount, value); }
	}

	/// <summary>
	/// Switches to one engine together with its level type and ship type, and resets the gimballed
	/// ship number to 0. The fixed ship number is left as it was.
	/// </summary>
	public static void Select1Engine()
	{
		EngineCount = 1;
		LevelType = STATE.LEVELTYPE.GENERATED_SPACE_TAXI;
		ShipType = STATE.SHIPTYPE.SINGLE_ENGINE_GIMBALLED;
		ShipGimbalNumber = 0;
	}
	/// <summary>
	/// Mirrors Select1Engine for two engines: it resets the fixed ship number and leaves the
	/// gimballed number untouched.
	/// </summary>
	public static void Select2Engine()
	{
		EngineCount = 2;
		LevelType = STATE.LEVELTYPE.GENERATED_SPACE_TAXI;
		ShipType = STATE.SHIPTYPE.TWIN_ENGINE_FIXED_ROTATION_FREE;
		ShipFixedNumber = 0;
	}

	public static Impulse1DifficultyType Impulse1Difficulty {
			// Reads are not clamped, so a value stored through some other path is cast as is.
			get { return (Impulse1DifficultyType)PlayerPrefs.GetInt(s_Impulse1Difficulty, 1); }
			set {
				int val = (int)value;
				// Negative values become 0, and anything at or above MAXIMUM is stored as INSANE.
				if(val < 0)
					val = 0;
				if(val >= (int)Impulse1DifficultyType.MAXIMUM)
					val = (int)Impulse1DifficultyType.INSANE;
				PlayerPrefs.SetInt(s_Impulse1Difficulty, val);
			}
	}
    public static bool EnableCameraAnchor
    {
        get
        {
			// When ProductConfiguration.CameraSpinningAvailable is false, the anchor reads as
			// enabled whatever is stored.
			if(!ProductConfiguration.CameraSpinningAvailable)
				return true;
            return PlayerPrefs.GetInt(s_EnableCameraAnchor, 1) != 0;
        }
        set
        {
            PlayerPrefs.SetInt(s_EnableCameraAnchor, value ? 1 : 0);
        }
    }
	static string s_EnableCameraAnchor = "EnableCameraAnchor";

	public static int CombatLevelCursor {
		get { return PlayerPrefs.GetInt(s_CombatLevelCursor, 0); }
		set { PlayerPrefs.SetInt(s_CombatLevelCursor, value); }
	}
	/// <summary>
	/// Returns false when the configure singleton's TV flag is set or MR.LS is true, and true
	/// otherwise. Every ad counter above checks this on each access.
	/// </summary>
	public static bool AdvertisingEnabled()
	{
		if(UnitySingleton<configure>.Instance.TV)
			return false;
		if(MR.LS)
			return false;
		
		return true;
	}
}
