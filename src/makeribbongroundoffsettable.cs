/*
 * Holds one fixed 13-point profile that is symmetric through the origin: every point (x, y) has a
 * partner (-x, -y), and x never decreases along the array.
 */
using UnityEngine;

internal class makeribbongroundoffsettable
{
	public static Vector2[] v2_profile1 = new Vector2[]
	{
		new Vector2(-14.96f,-20.06f),
		new Vector2(-14.96f,-15.06f),
		new Vector2(-14.53f,-10.08f),
		new Vector2(-13.23f,-5.25f),
		new Vector2(-9.7f,-1.71f),
		new Vector2(-5f,0f),
		new Vector2(0,0),
		new Vector2(5f,0f),
		new Vector2(9.7f,1.71f),
		new Vector2(13.23f,5.25f),
		new Vector2(14.53f,10.08f),
		new Vector2(14.96f,15.06f),
		new Vector2(14.96f,20.06f),
	};

}
