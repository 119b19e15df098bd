/*
 * Per-level result record; stars range 0 to 3, one each for completing the level, not bumping the
 * player and not bumping the payload.
 */
using UnityEngine;



public class CMLevelScore
{
	public bool Completed;
	public bool NoBumpPlayer;
	public bool NoBumpPayload;
	public float LastTime;
	public float BestTime;


	public override string ToString()
	{
		return string.Format(
			"[CMLevelScore:Comp={0}:Best={1}]",
			Completed,
			BestTime);
	}

	public int GetStarCount()
	{
		int toret = (Completed ? 1 : 0);
		toret += (NoBumpPlayer ? 1 : 0);
		toret += (NoBumpPayload ? 1 : 0);


		return toret;
	}
}
