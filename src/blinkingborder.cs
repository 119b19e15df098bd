/*
 * Cycles the object's texture through four quarter-width frames, three frames per second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class blinkingborder : MonoBehaviour {
	IEnumerator Start () {
		Renderer rndrr = gameObject.GetComponent<Renderer>();
		Material mtl = new Material(rndrr.material);
		rndrr.material = mtl;

		while (true) {
			int n = (int) (Time.time * 3.0f);
			// Keeps the frame in 0–3: at 1.5 s, 4.5 truncates to 4, masks to 0, giving offset 0.
			n &= 3;
			float f = n * 0.25f;
			mtl.mainTextureOffset = new Vector2(f,0.0f);
			yield return null;
		}
	}
}
