/*
 * Spawns the Cube prefab stretched along X to length units, with its own material whose main and
 * bump textures tile length times so the texture keeps its proportions.
 */
using UnityEngine;

public class CubeMaker {

	public static GameObject Make1(int length, Material mtl, Vector3 pos)
	{
		GameObject go = Object.Instantiate(Resources.Load("Prefabs/Cube"), pos, Quaternion.identity)  as GameObject;
		// Works on a copy so the material passed in, which may be shared, is left unchanged.
		mtl = Object.Instantiate(mtl) as Material;
		mtl.mainTextureScale = new Vector2(length, 1);
		mtl.SetTextureScale("_BumpMap", new Vector2(length,1));
		go.GetComponent<Renderer>().material = mtl;
		go.transform.localScale = new Vector3(length,1,1);
		
		return go;
	}
	
	 
}
