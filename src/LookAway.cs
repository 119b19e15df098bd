using UnityEngine;

/// <summary>
/// The camera pulls back while the player holds the look-away control (L, or a press on the radar
/// area), which Impulse1UIButtons reads.
/// </summary>
public static class LookAway
{
	public static Vector3 LookAwayOffset;
	public static bool IsLookingAway;

	public static void InitWave()
	{
		LookAwayOffset = Vector3.zero;
		IsLookingAway = false;
	}
}
