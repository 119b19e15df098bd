/*
 * Shows the end-of-wave screen. Start sets one flag per award type from completed and the global
 * hit counters, waits two seconds, then loads the game menu. Meanwhile OnGUI draws the reason text
 * and a centred row of award icons, yellow when earned and grey under a red cross otherwise. The
 * caller sets reason and completed right after adding the component, before Start runs.
 */
using UnityEngine;
using System.Collections;

public class CMWaveResults : MonoBehaviour {
	
	
	public string reason;
	public bool completed;
	bool[] awardedAwards;

	
	/// <summary>
	/// The array holds one entry per award type, indexed by casting CMStarAwardType. Awards are
	/// granted only for a completed wave; the menu loads after two seconds.
	/// </summary>
	IEnumerator Start ()
	{
		awardedAwards = new bool[(int) CMStarAwardType.MAXIMUM];
		awardedAwards[ (int) CMStarAwardType.COMPLETION] = completed;
		if (completed && CMGlobals.PlayerShipHitCount == 0)
			awardedAwards[ (int) CMStarAwardType.NO_BUMP_PLAYER] = true;
		if (completed && CMGlobals.PayloadHitCount == 0)
			awardedAwards[ (int) CMStarAwardType.NO_BUMP_PAYLOAD] = true;
		
		yield return new WaitForSeconds(2);
		
		Application.LoadLevel("criticalmass_gamemenu");
	}
	
	void OnGUI()
	{
		Rect r;
		
		
		r = new Rect(Screen.width*0.20f,Screen.height*0.25f, Screen.width*0.60f,Screen.height*0.10f);
		GUI.Label(r, reason, OurStyles.LABELCJ(16) );

		for (int i=0; i<awardedAwards.Length; i++)
		{
			float W = MR.W*0.12f;
			float sp = W*1.5f;
			float centerX = MR.W*0.5f;
			// Centres the row on centerX; with three awards, for example, the icons sit at offsets
			// -sp, 0 and +sp.
			float X = centerX + sp * (i - (awardedAwards.Length-1)*0.5f);
			
			
			r = MR.SR(0,0.65f, 0,0);
			r.x = X - W/2;
			r.width = W;
			r.height = W;
			
			// Grey is the default; only earned awards are switched to yellow.
			GUI.color = new Color(0.4f,0.4f,0.4f);
			if (awardedAwards[i])
				GUI.color = Color.yellow;
			GUI.DrawTexture(r, CMStarAwardTexture.Get((CMStarAwardType)i) );

			if (!awardedAwards[i])
			{
				GUI.depth -= 10;
				// Enlarges the cross by half and shifts it a quarter of the icon size left and up,
				// so it stays centred over the icon.
				r.x -= r.width*0.25f;
				r.y -= r.height*0.25f;
				r.width *= 1.5f;
				r.height *= 1.5f;
				GUI.color = Color.red;
				GUI.DrawTexture(r, LAZY.t2d_crossout);
				GUI.depth -= 10;
			}
		}
	}
}
