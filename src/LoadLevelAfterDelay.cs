/*
 * Waits DelaySeconds in scaled time, then loads the scene named by LevelToLoad through
 * STATE.GotoScene, first mapping the short name "cc" to "combat_afteractionreport".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadLevelAfterDelay : MonoBehaviour {
	// set via inspector
	public string LevelToLoad;
	// set via inspector
	public float DelaySeconds = 2f;

	static Dictionary<string, int> StdLevelIndex;

	IEnumerator Start() {
	
		yield return new WaitForSeconds(DelaySeconds);
		
        switch (LevelToLoad) {
        case "cc":
            LevelToLoad = "combat_afteractionreport";
            break;
        }
        
		STATE.GotoScene(LevelToLoad);

	}
}
