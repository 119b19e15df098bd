/*
 * Static state shared across scenes: controller references, campaign counters, hit counters, and
 * world and level cursors kept in PlayerPrefs so they survive restarts.
 */
using UnityEngine;

public static class CMGlobals
{
	public static CMLevelController cmlc;
	public static CMPlayerController cmpc;
	
	public static int CampaignWaveNumber = 0;
	public static int CampaignPointsScore = 0;
	public static float CampaignMissionTimer = 0.0f;

    // this is for testing parameters
    public static bool DeadlyCollisionsEnabled = false;

    public const int CMMaxWorlds = 5;

    public static CMLevelChoice LevelChoice;

    public static string WorldName(int worldNumber)
    {
        // worldNumber must be 0 to 4; any other value throws IndexOutOfRangeException.
        string[] s = new string[CMMaxWorlds] { "Altair", "Betelgeuse", "Capella", "Denebola", "Eridani" };
        return s[worldNumber];
    }

    public static int WorldCursor
    {
        get{ return PlayerPrefs.GetInt(s_CMLevelWorldCursor, 0); }
        // Writes are clamped to 0..CMMaxWorlds-1, e.g. 7 is stored as 4 and -2 as 0.
        set
        {
            int newval = value;
            if (newval < 0) newval = 0;
            if (newval >= CMMaxWorlds) newval = CMMaxWorlds - 1;
            PlayerPrefs.SetInt(s_CMLevelWorldCursor, newval);
        }
    }
    public static int LevelCursor
    {
        // Unlike WorldCursor this is not clamped, and an unset key reads as 0.
        get { return PlayerPrefs.GetInt(s_CMLevelChooserCursor); }
        set
        {
            PlayerPrefs.SetInt(s_CMLevelChooserCursor, value);
        }
    }

    // this is for collecting statistics during a playthrough
    public static int PlayerShipHitCount;
    public static int PayloadHitCount;

    private const string s_CMLevelWorldCursor = "CMLevelWorldCursor";
    private const string s_CMLevelChooserCursor = "CMLevelChooserCursor";
}
