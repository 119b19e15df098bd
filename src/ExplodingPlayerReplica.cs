/*
 * Builds the debris of a destroyed lander at the player's last position and rotation. Start first
 * spawns pieces at the listed offsets, mirroring each one with a nonzero x, then adds 15 random
 * pieces, some carrying a child piece. Every piece starts from the first recorded player velocity,
 * plus random spread and spin. The first four pieces are leg prefabs; the rest are randomly sized
 * chunks with either a tinted or a textured material. The lander texture and material are loaded
 * once into static fields shared by all instances.
 */
using UnityEngine;

public class ExplodingPlayerReplica : MonoBehaviour {
	
	int legs_left;

	Vector3[] positions = new Vector3[]
	{
		new Vector3(+1,1,1),
		new Vector3(+1,1,-1),
		
		new Vector3(0,0,0),
		new Vector3(+1,0,0),
		new Vector3(+1,1,0),
		new Vector3(+1,-1,0)
	};
	
	
	public static Texture2D t2d_lander_main1;
	public static Material mtl_lander_main1;
	
	GameObject AddChunkAtOffset(Vector3 o)
	{
		
		GameObject go;
		if (legs_left > 0)
		{
			go = Object.Instantiate(Resources.Load("Prefabs/lander_leg1")) as GameObject;
		}
		else
		{
			go = Object.Instantiate (Resources.Load("Prefabs/chunk1")) as GameObject;
		}
		go.transform.position = STATE.PlayerFinalPosition + STATE.PlayerFinalRotation*o;
		go.GetComponent<Rigidbody>().velocity = STATE.PlayerHistoricVelocities[0];
		// The expression Random.Range(0,2)*2-1 gives -1 or +1, because the integer range excludes
		// 2, so the spin is 50 to 100 in either direction on x and y.
		go.GetComponent<Rigidbody>().angularVelocity = new Vector3(
			(Random.Range(0,2)*2-1)*Random.Range(50, 100),
			(Random.Range(0,2)*2-1)*Random.Range(50, 100),
			0);
		
		// The extra x and y velocity can reach 80% of the recorded speed on each axis.
		float r = STATE.PlayerHistoricVelocities[0].magnitude;
		r *= 0.8f;
		go.GetComponent<Rigidbody>().velocity += new Vector3(Random.Range(-r, r),Random.Range(-r, r), 0);
		
		if (legs_left <= 0)	
		{
			go.transform.localScale = new Vector3(
				Random.Range(0.04f, 0.6f),
				Random.Range (0.04f, 1.0f),
				Random.Range (0.05f, 0.2f));
	
			Material mtl = null;
			
		
			if (Random.Range(0,3) == 0)
			{
				mtl = new Material(go.GetComponent<Renderer>().material);
				// Tints the chunk with a colour sampled from the texture's corner region, 0 to 0.1
				// in both UV axes.
				mtl.color = t2d_lander_main1.GetPixelBilinear(Random.Range(0 ,0.1f), Random.Range(0 ,0.1f));
			}
			else
			{
				mtl = new Material(mtl_lander_main1);
				
				// A random offset with 0.1 to 0.3 tiling shows a small random patch of the lander
				// texture.
				mtl.mainTextureOffset = new Vector2( Random.Range(0,1.0f), Random.Range(0,1.0f));
			
				float f = Random.Range(0.1f,0.3f);
				mtl.mainTextureScale = new Vector2(f, f);
			}
			
			go.GetComponent<Renderer>().material = mtl;
		}
		if (legs_left > 0)
			legs_left--;
		

		
		return go;
	}
	
	float RandomSquaredSize()
	{
		// Taking the smaller of two draws biases the result toward the low end of 0.1 to 0.7.
		return Mathf.Min(Random.Range(0.1f,0.7f), Random.Range(0.1f,0.7f));
	}
	
	// Use this for initialization
	void Start () {
		
		
		
		// Loaded only on the first instance; later explosions reuse the static texture and
		// material.
		if (t2d_lander_main1 == null)
		{
			t2d_lander_main1 = Resources.Load("Models/20130505_toon_lander_2/lander_main1_small_readable") as Texture2D;
			mtl_lander_main1 = Resources.Load("Models/20130505_toon_lander_2/Materials/lander_main1") as Material;
		}
		
		// The four legs go to the first four pieces, the two offsets with x = +1 and their
		// mirrors, which are the four corners (±1, 1, ±1).
		legs_left = 4;
		// first pieces use the 'positions' (mirrored) to show general lander shape
		foreach (Vector3 v in positions)
		{
			AddChunkAtOffset(v);
			if (v.x != 0)
				AddChunkAtOffset(new Vector3(-v.x,v.y, v.z));
		}

		// then create some random debris
		for (int i=0; i<15; i++)
		{
			GameObject go = AddChunkAtOffset(new Vector3(Random.Range(-1f,1f), Random.Range(-1f,1f), 0));
			
			if (Random.Range(0,2) == 0)
			{
				// then add a subchunk without a rigidbody of its own, parented to the chunk
				GameObject sub = AddChunkAtOffset(Vector3.zero);
				
				// Without its own body the subchunk moves with its parent; it is always a chunk
				// because the legs are used up by now.
				Destroy (sub.GetComponent<Rigidbody>());
				
				sub.transform.SetParent(go.transform);
				// The random offset is in the parent's local space, so it is scaled by the parent
				// chunk's random size.
				sub.transform.localPosition = new Vector3(Random.Range(-2f, 2f), Random.Range(-2f, 2f), Random.Range(-2f, 2f));
			}
		} 
		
	}
}
