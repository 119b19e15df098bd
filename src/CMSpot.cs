/*
 * Pairs a position with a CMSpotFlag to mark one point in a level.
 */
using UnityEngine;

public class CMSpot {
 	public Vector3 pos;
	public CMSpotFlag flag;
	
	public CMSpot(Vector3 _pos, CMSpotFlag _flag)
	{
		pos = _pos;
		flag = _flag;
	}
}
