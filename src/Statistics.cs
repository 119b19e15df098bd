/*
 * Stores lifetime counters in PlayerPrefs under fixed keys, and a key never written reads as 0.
 * Increments are read-then-write pairs. Impulse1 counts get one key per engine count and
 * difficulty. GetPrintable builds a multi-line report from every counter. The all-modes total adds
 * completed and failed missions to the other two modes' play counts.
 */
using UnityEngine;

/// <summary>
/// Play counters kept in PlayerPrefs.
/// </summary>
public static class Statistics
{
	const string s_MissionsCompleted = "StatMissionsCompleted";
	const string s_MissionsFailed = "StatMissionsFailed";
	const string s_TotalRescueesRescued = "StatTotalRescueesRescued";
	const string s_TotalDeaths = "StatTotalDeaths";
	const string s_CriticalMassPlayCount = "StatCriticalMassPlayCount";
	const string s_CombatModePlayCount = "StatCombatModePlayCount";

	static string Impulse1PlayCountKey( int engineCount, Impulse1DifficultyType difficulty )
	{
		// Engine count 2 with a difficulty whose int value is 1 gives "StatImpulse1PlayCount2_1";
		// changing this format or the enum values leaves saved counts under keys that are no
		// longer read.
		return string.Format( "StatImpulse1PlayCount{0}_{1}", engineCount, (int)difficulty );
	}

	/// <summary>
	/// Missions completed with that engine count and difficulty.
	/// </summary>
	public static int GetImpulse1PlayCount( int engineCount, Impulse1DifficultyType difficulty )
	{
		return PlayerPrefs.GetInt( Impulse1PlayCountKey( engineCount, difficulty ), 0 );
	}

	public static void IncImpulse1PlayCount( int engineCount, Impulse1DifficultyType difficulty )
	{
		// The add is unchecked by default, so a count at int.MaxValue wraps to int.MinValue.
		PlayerPrefs.SetInt( Impulse1PlayCountKey( engineCount, difficulty ), GetImpulse1PlayCount( engineCount, difficulty ) + 1 );
	}

	public static int MissionsCompleted
	{
		get { return PlayerPrefs.GetInt( s_MissionsCompleted, 0 ); }
		set { PlayerPrefs.SetInt( s_MissionsCompleted, value ); }
	}
	public static int MissionsFailed
	{
		get { return PlayerPrefs.GetInt( s_MissionsFailed, 0 ); }
		set { PlayerPrefs.SetInt( s_MissionsFailed, value ); }
	}
	public static int TotalRescueesRescued
	{
		get { return PlayerPrefs.GetInt( s_TotalRescueesRescued, 0 ); }
		set { PlayerPrefs.SetInt( s_TotalRescueesRescued, value ); }
	}
	public static int TotalDeaths
	{
		get { return PlayerPrefs.GetInt( s_TotalDeaths, 0 ); }
		set { PlayerPrefs.SetInt( s_TotalDeaths, value ); }
	}

	public static int GetCriticalMassTotalPlayCount()
	{
		return PlayerPrefs.GetInt( s_CriticalMassPlayCount, 0 );
	}

	public static void IncCriticalMassTotalPlayCount()
	{
		PlayerPrefs.SetInt( s_CriticalMassPlayCount, GetCriticalMassTotalPlayCount() + 1 );
	}

	public static int GetCombatModeTotalPlayCount()
	{
		return PlayerPrefs.GetInt( s_CombatModePlayCount, 0 );
	}

	public static void IncCombatModeTotalPlayCount()
	{
		PlayerPrefs.SetInt( s_CombatModePlayCount, GetCombatModeTotalPlayCount() + 1 );
	}

	public static int GetTotalPlayCountAllModes()
	{
		// The per-difficulty Impulse1 counts are not added here, so Impulse1 missions enter the
		// total only through completed plus failed.
		return MissionsCompleted + MissionsFailed + GetCriticalMassTotalPlayCount() + GetCombatModeTotalPlayCount();
	}

	public static string GetPrintable()
	{
		string s = string.Format( "Missions completed: {0}\nMissions failed: {1}\nEmployees rescued: {2}\nDeaths: {3}\n",
			MissionsCompleted, MissionsFailed, TotalRescueesRescued, TotalDeaths );
		// Two engines are listed first, then one; each integer from CASUAL up to one below MAXIMUM
		// gets a line, printed as its member name, or as a number if no member has that value.
		for( int engines = 2; engines >= 1; engines-- )
		{
			for( Impulse1DifficultyType d = Impulse1DifficultyType.CASUAL; d < Impulse1DifficultyType.MAXIMUM; d++ )
			{
				s += string.Format( "{0} {1}: {2}\n", SETTINGS.EngineDescription( engines ), d, GetImpulse1PlayCount( engines, d ) );
			}
		}
		s += string.Format( "Critical Mass plays: {0}\nCombat plays: {1}\nAll modes: {2}",
			GetCriticalMassTotalPlayCount(), GetCombatModeTotalPlayCount(), GetTotalPlayCountAllModes() );
		return s;
	}
}
