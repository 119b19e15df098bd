/*
 * Steps the renderer's second material texture offset in 0.2 increments, five times per second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class xmastree : MonoBehaviour {
	public Renderer r;

	IEnumerator Start () {
		Material[] mtls = r.materials;
		while (true) {
			Vector2 uv = new Vector2((int)(Time.time * 5.0f) * 0.2f, 0.0f);
			mtls[1].mainTextureOffset = uv;
			// Assign the array back, because Renderer.materials hands out a copy.
			r.materials = mtls;
			yield return null;
		}
	}
}
