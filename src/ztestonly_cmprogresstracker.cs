/*
 * Test harness that writes a JSON dump of blank level scores into a UI text, with one entry per
 * world and level preferences key.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class ztestonly_cmprogresstracker : MonoBehaviour {
	public Text output;

	IEnumerator Start2() {
		gameObject.AddComponent<Escape>();
		// Waits for the level list to be gathered, because AllLevels is read next.
		yield return StartCoroutine (CMLevelChoice.GatherAllAvailableLevels( ()=>{return;}));
		Dictionary<string,CMLevelScore> D = new Dictionary<string,CMLevelScore>();
		for (int worldNo=0; worldNo<CMGlobals.CMMaxWorlds; worldNo++) {
			foreach (CMLevelChoice cmlc in CMLevelChoice.AllLevels) {
				// Indexer assignment, so a repeated key overwrites instead of throwing.
				D[cmlc.PrefsKey (worldNo)] = new CMLevelScore();
			}
		}
		string s = JSON.Instance.SerializeToJson(D,true);
		output.text+=s;
		yield break;
	}

	void Start () {
		// The scene that held the output text is not part of these scripts.
		if (output == null) output = gameObject.AddComponent<Text>();
		StartCoroutine (Start2 ());
		CMProgressTracker.LevelScores.ToString();
	}
}
