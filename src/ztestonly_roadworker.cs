/*
 * Test scene that spawns two animated roadworker prefabs turned 90 degrees and pans the main
 * camera right. Each worker coroutine loops forever, holding each Animator speed for one to two
 * random seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ztestonly_roadworker : MonoBehaviour {
	IEnumerator RunRoadworker(Vector3 pos, string prefabName) {
		GameObject go = Instantiate(Resources.Load<GameObject>(prefabName)) as GameObject;
		go.transform.position = pos;
		go.transform.rotation = Quaternion.Euler (0, 90, 0);
		Animator ator = go.GetComponent<Animator>();
		while (true) {
			// Speed goes 1, then 2, then 0, and the cycle repeats.
			yield return new WaitForSeconds(Random.Range(1f,2f));
			ator.SetFloat("speed",1f);
			yield return new WaitForSeconds(Random.Range(1f,2f));
			ator.SetFloat("speed",2f);
			yield return new WaitForSeconds(Random.Range(1f,2f));
			ator.SetFloat("speed",0f);
		}
	}

	IEnumerator Start () {
		Escape esc = gameObject.AddComponent<Escape>();
		esc.NeedConfirmation = false;
		StartCoroutine (RunRoadworker(Vector3.left*4f, "Prefabs/Synty/Roadworker_prefab"));
		StartCoroutine (RunRoadworker(Vector3.left*2f, "Prefabs/Synty/Roadworker_xmas_prefab"));
		while (true) {
			// Scaling by deltaTime gives one unit per second, whatever the frame rate.
			Camera.main.transform.position += (Vector3.right * Time.deltaTime);
			yield return null;
		}
	}
}
