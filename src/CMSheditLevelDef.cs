/*
 * Holds one named level's line segments and spots, and finds a level by exact name among
 * CMSheditLevelData.AllLevels.
 */
using UnityEngine;

public class CMSheditLevelDef
{
	public string levelName;
	public CMLineSegment[] lineSegments;
	public CMSpot[] spots;
	
	
	public CMSheditLevelDef(string _levelName, CMLineSegment[] _lineSegments, CMSpot[] _spots)
	{
		levelName = _levelName;
		lineSegments = _lineSegments;
		spots = _spots;
	}
	

	/// <summary>
	/// Scans the levels in order and returns the first whose name equals s, or null if none does.
	/// </summary>
	public static CMSheditLevelDef Find(string s)
	{
 		foreach (CMSheditLevelDef level in CMSheditLevelData.AllLevels)
			if (level.levelName == s)
				return level;
	
		return null;
	}
}
