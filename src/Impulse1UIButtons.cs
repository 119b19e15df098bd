using System;
using UnityEngine;

public static class Impulse1UIButtons
{
	public static Rect r_Radar;
	public static Vector3 RAW_InputFanV3;
	public static float RAW_InputFanPower;
	public static bool CommandFire;

	public static void Create() { throw new NotImplementedException(); }
}
