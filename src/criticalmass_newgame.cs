/*
 * Resets the campaign wave, score and timer, then goes straight to level selection.
 */
using UnityEngine;

public class criticalmass_newgame : MonoBehaviour {

	void Start () {
		CMGlobals.CampaignWaveNumber = 0;
		CMGlobals.CampaignPointsScore = 0;
		CMGlobals.CampaignMissionTimer = 0;
		Application.LoadLevel("criticalmass_chooselevel");
	}
}
