using System;
using UnityEngine;

public static class LookAway
{
	public static Vector3 LookAwayOffset;
	public static bool IsLookingAway;

	public static void InitWave() { throw new NotImplementedException(); }
}
