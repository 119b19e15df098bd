/*
 * Keeps a static list of damage jets for the current wave. Jets are spawned on the player and
 * added, CureAllDamageJets gives each one a timed-removal component, and that component takes it
 * off the list again. InitWave must run first, because the list is null until then.
 */
using UnityEngine;
using System.Collections.Generic;

public class DamageManager {
	
	public static List<GameObject> DamageJetList;

	
	public static void InitWave()
	{
		DamageJetList = new List<GameObject>();
	}
	
	public static void AddDamageJet(GameObject dj)
	{
		DamageJetList.Add (dj);
	}
	public static void CureAllDamageJets()
	{
		// Jets leave the list later, from their removal component's Update, so this loop does not
		// modify the list while iterating.
		foreach (GameObject go in DamageJetList)
		{
			go.AddComponent<DamageJetTTL>();
		}
	}
	
	public static void RemoveDamageJet(GameObject dj)
	{
		DamageJetList.Remove (dj);
	}
	public static void AddRandomDamageJetAroundPlayer () {
		
		Vector3 v = Random.onUnitSphere;
		// Flips the offset onto the negative-z side, so each jet sits on that face of the player,
		// one unit from its centre, pointing outward.
		v.z = -Mathf.Abs(v.z);
		Vector3 pos = STATE.goPlayer.transform.position + v;
		GameObject go = Object.Instantiate (Resources.Load("Prefabs/DamageJet1")) as GameObject;
		go.transform.rotation = Quaternion.LookRotation(v);
		go.transform.position = pos;
		go.transform.SetParent(STATE.goPlayer.transform);
		AddDamageJet (go);
	}
}
