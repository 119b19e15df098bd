/*
 * Builds a side-view level from cloned textured boxes laid end to end along a path. AddChunk turns
 * a length and angle into a step, centres and rotates the chunk on it and advances the shared
 * v2floor, while ExpandRect grows r_overall over the path points. Create sets site counts by
 * difficulty, prepares template boxes and lays a descending lead-in. Each landing site then gets a
 * flat pad with rescuees or the home base, a middle prop and random trees, with hills between
 * sites, followed by an ascending lead-out. An optional ceiling follows the floor, ramped in and
 * out, and plasma walls are placed around r_overall before the templates are destroyed.
 */
using UnityEngine;

public class LevelMakerSpaceTaxi : MonoBehaviour
{
	static Vector3 v2floor;
	/// <summary>
	/// Centre of the last chunk placed, raised 0.5 after placement; props, trees and the ceiling
	/// are positioned from it.
	/// </summary>
	static Vector3 lastCenterPos;
	public static Rect r_overall;
	/// <summary>
	/// Tracks path points only, not box geometry; AddChunk calls it before and after each step so
	/// both ends of every step are included.
	/// </summary>
	static void ExpandRect()
	{
		if (v2floor.x < r_overall.xMin) { r_overall.xMin = v2floor.x; }
		if (v2floor.x > r_overall.xMax) { r_overall.xMax = v2floor.x; }
		if (v2floor.y < r_overall.yMin) { r_overall.yMin = v2floor.y; }
		if (v2floor.y > r_overall.yMax) { r_overall.yMax = v2floor.y; }
	}
	
	static float blockWidth = 5f;
	
	static Color ColorDirt()
	{
		float r = Random.Range(0.5f, 0.6f);
		float g = Random.Range(0.3f, 0.4f);
		float b = Random.Range(0.05f, 0.15f);
		return new Color(r, g, b);
	}

	static Color ColorCeiling()
	{
		float b = Random.Range(0.1f, 0.2f);
		return new Color(b, b, b);
	}
	
	static Color ColorHostile()
	{
		float r = Random.Range(0.3f, 0.35f);
		return new Color(r, 0, 0);
	}
	
	public static int mountainHeightMinimum = 10;
	public static int mountainHeightMaximum = 20;
		
	static GameObject goTerrain;
	static GameObject goLandable;
	
	/// <summary>
	/// Wraps a cube in a parent so the parent can be moved and rotated while the size lives in the
	/// mesh vertices. The cube is 5.5 wide, 0.5 more than blockWidth, so neighbours overlap. The
	/// collider is resized by hand because vertex scaling does not change it. Example on a flat
	/// step: yScale 1.05 at yOffset -0.5 puts the top 0.025 above the path; 5.5 at -2.5 puts it
	/// 0.25 above.
	/// </summary>
	static GameObject MakeTexturedBox (Material mtl, float yScale, float yOffset, string _tag=null)
	{
		GameObject go = new GameObject("MakeBox5x1()");
		GameObject s = GameObject.CreatePrimitive(PrimitiveType.Cube);
		s.transform.SetParent(go.transform);
		
		Vector3 scale = new Vector3(5.5f, yScale, 12f);
		ApplyGeometryScale(s, scale);

		BoxCollider bcCollidible = s.GetComponent<BoxCollider>();
		bcCollidible.size = scale;

		// This offset survives Instantiate, and AddChunk adds the chunk centre to it rather than
		// replacing it.
		go.transform.localPosition = Vector3.up * yOffset;
		
		Renderer rend = s.GetComponent<Renderer>();
		rend.material = mtl;
		
		if (PerformanceConfiguration.EnableShadowBlob) {
			s.layer = MyLayers.Shadowable;
		}
		
		if (_tag != null) {
			go.tag = _tag;
			s.tag = _tag;
		}
		return go;
	}
	
	public static Material MtlMagenta;
	
	/// <summary>
	/// The 0.5 offset puts the bottom of the 1-unit box at the point it is later moved to.
	/// </summary>
	static GameObject MakeCeiling ()
	{
		return MakeTexturedBox(MtlMagenta, 1f, 0.5f);
	}
	
	static Material mtl_rock;
	static Material mtl_grass;

	static int ZScaleCounter = 0;
	/// <summary>
	/// The counter is incremented first, so calls alternate depth scales 1.1, 1.0, 1.1 and so on,
	/// giving neighbouring blocks uneven depth.
	/// </summary>
	static Vector3 NextZScaler ()
	{
		ZScaleCounter++;
		return new Vector3(1f, 1f, 1f+(0.1f*(ZScaleCounter&1)));
	}
	/// <summary>
	/// Multiplies the existing vertices, so repeated calls compound; the collider is not touched.
	/// </summary>
	static void ApplyGeometryScale (GameObject go, Vector3 scale)
	{
		MeshFilter mf = go.GetComponent<MeshFilter>();
		Vector3[] v3arr = new Vector3[mf.mesh.vertices.Length];
		
		for (int _i=0; _i<mf.mesh.vertices.Length; _i++) {
			v3arr[_i] = new Vector3(
				mf.mesh.vertices[_i].x * scale.x,
				mf.mesh.vertices[_i].y * scale.y,
				mf.mesh.vertices[_i].z * scale.z
				);
		}
		mf.mesh.vertices = v3arr;
		mf.mesh.RecalculateNormals();
		mf.mesh.RecalculateBounds();
	}
	static GameObject MakeTerrain ()
	{
		GameObject rt = Object.Instantiate(goTerrain) as GameObject;
		ApplyGeometryScale(rt.transform.GetChild(0).gameObject,  NextZScaler());
		return rt;
	}
	
	static GameObject MakeLandable ()
	{
		GameObject rt = Object.Instantiate(goLandable) as GameObject;
		ApplyGeometryScale(rt.transform.GetChild(0).gameObject,  NextZScaler());
		return rt;
	}
	/// <summary>
	/// Example: degrees -45 and length 5 give dif (3.54, -3.54); the chunk is centred at the step's
	/// midpoint and v2floor moves to its end. Any length other than blockWidth only logs, leaving
	/// the chunk and v2floor in place, though a ceiling is still added at the previous
	/// lastCenterPos.
	/// </summary>
	static GameObject AddChunk (GameObject chunk, float length, float degrees)
	{
		ExpandRect();
		float ang = degrees * Mathf.PI / 180f;
		Vector3 dif = new Vector3(Mathf.Cos(ang) * length, Mathf.Sin(ang)*length, 0f);

		if (length == blockWidth)
		{
			lastCenterPos = v2floor + (dif/2f);
			chunk.transform.position += lastCenterPos;
			chunk.transform.localRotation = Quaternion.Euler(0f, 0f, degrees);
			v2floor += dif;
			lastCenterPos += new Vector3(0f, 0.5f, 0f);
		}
		else
		{
			Debug.Log(string.Format("AddChunk: Error: Invalid length = {0}", length));
		}

		// Heights of 0.1 or less skip the ceiling, so the ramps in Create start and end with open
		// sky.
		if (EffectiveCeilingHeight > 0.1f)
		{
			GameObject gos = MakeCeiling();
			gos.transform.position += lastCenterPos + new Vector3(0f, EffectiveCeilingHeight, 0f);
		}

		ExpandRect();
		return chunk;
	}
	
	public static float DesiredCeilingHeight;
	static float EffectiveCeilingHeight;
	
	/// <summary>
	/// Clones the shared base material so each texture gets its own material instead of changing
	/// the loaded asset.
	/// </summary>
	static Material MakeNewTex (string t2d_name)
	{
		Material rt = Object.Instantiate(Resources.Load<Material>("Textures/newtex/newtex_mtl")) as Material;
		rt.mainTexture = Resources.Load<Texture2D>(string.Format("Textures/newtex/{0}", t2d_name));
		return rt;
	}
	
	/// <summary>
	/// These templates are what MakeTerrain and MakeLandable clone; they must exist before the
	/// first chunk, and DeletePrefabs removes them once Create is done.
	/// </summary>
	static void PreparePrefabs ()
	{
		mtl_rock = MakeNewTex("newtex_rock");
		mtl_grass = MakeNewTex("newtex_grass");

		goTerrain = MakeTexturedBox(mtl_rock, 1.05f, -0.5f);
		goLandable = MakeTexturedBox(mtl_grass, 5.5f, -2.5f, "landable");
	}
	
	static void DeletePrefabs ()
	{
		Object.Destroy(goTerrain);
		Object.Destroy(goLandable);
	}

	/// <summary>
	/// Casual returns an empty object so callers can still position and parent it.
	/// </summary>
	static GameObject CreateRandomTree ()
	{
		if (SETTINGS.Impulse1Difficulty == Impulse1DifficultyType.CASUAL) {
			return new GameObject("Tree - Invisible for casual");
		}

		System.Collections.Generic.List<System.Func<GameObject>> li__treefunc = new System.Collections.Generic.List<System.Func<GameObject>>();
		li__treefunc.Add(()=>{
			return Object.Instantiate(Resources.Load<GameObject>("Prefabs/tree1")) as GameObject;
		});
		li__treefunc.Add(()=>{
			return Object.Instantiate(Resources.Load<GameObject>("Models/tree10/tree10")) as GameObject;
		});
		li__treefunc.Add(()=>{
			return Object.Instantiate(Resources.Load<GameObject>("Models/tree11/tree11")) as GameObject;
		});
		li__treefunc.Add(()=>{
			GameObject go = Object.Instantiate(Resources.Load<GameObject>("Models/tree12/tree12")) as GameObject;
			// Each child has a 30 percent chance of removal, thinning the tree.
			foreach (Transform chlTransform in go.transform) {
				if (Random.Range(0, 100) < 30) {
					Object.Destroy(chlTransform.gameObject);
				}
			}
			return go;
		});

		if (SEASONAL.IsChristmas()) {
			li__treefunc.Add(()=>{
				return Object.Instantiate(Resources.Load<GameObject>("Prefabs/xmastree_prefab")) as GameObject;
			});			
		}

		// Uniform pick over four factories, or five at Christmas.
		int randomTreeChoice = Random.Range(0, li__treefunc.Count);
		return li__treefunc[randomTreeChoice]();
	}
	
	public static GameObject Create ()
	{
		int rescuees_per_site = 4;
		STATE.landingSiteWidth = 4;
		
		// Casual: 1 rescuee per site, 2 sites, 6-block pads; normal: 3 sites; expert and anything
		// else: 4 sites; non-casual pads are 4 blocks wide.
		switch (SETTINGS.Impulse1Difficulty) {
		case Impulse1DifficultyType.CASUAL:
			rescuees_per_site = 1;
			STATE.numLandingSites = 2;
			STATE.landingSiteWidth = 6;
			break;
		case Impulse1DifficultyType.NORMAL:
			STATE.numLandingSites = 3;
			break;
		case Impulse1DifficultyType.EXPERT:
		default:
			STATE.numLandingSites = 4;
			break;
		}

		int monster_site = Random.Range(0, STATE.numLandingSites);
				
		MtlMagenta = Object.Instantiate(Resources.Load<Material>("Materials/diffuse_magenta")) as Material;
		
		PreparePrefabs();
		
		GameObject goRoot = new GameObject("LevelMakerSpaceTaxi.Create()");
		GameObject goFixed = new GameObject("Fixed");
		goFixed.transform.SetParent(goRoot.transform);
		GameObject goStarts = new GameObject("Starts");
		goStarts.transform.SetParent(goRoot.transform);

		v2floor = Vector3.zero;
		r_overall = new Rect(0f, 0f, 0f, 0f);

		RescueeFactory.ClearRescueeList();

		int intialSceneryPieces = 25;
		for (int _x=0; _x<intialSceneryPieces; _x++) {
			// The ceiling ramps from 0 to 24/25 of DesiredCeilingHeight; a desired height of 10
			// gives 0 at piece 0 and 4.8 at piece 12. Angles run from -20 to -109 degrees, so the
			// lead-in descends.
			EffectiveCeilingHeight = DesiredCeilingHeight*_x/intialSceneryPieces;
			GameObject go = AddChunk(MakeTerrain(), blockWidth, -Random.Range(20, 110));
			go.transform.SetParent(goFixed.transform);
		}
		EffectiveCeilingHeight = DesiredCeilingHeight;

		STATE.homeBaseLSNO = Random.Range(0, STATE.numLandingSites);

		for (int currentSite=0; currentSite<STATE.numLandingSites; currentSite++) {
			LevelColorizerFromRescuee lc = (new GameObject()).AddComponent<LevelColorizerFromRescuee>();
			lc.doColorize = true;
			if (currentSite == STATE.homeBaseLSNO) {
				STATE.SpaceTaxiHomeLeftX = v2floor.x;
				STATE.SpaceTaxiHomeRightX = v2floor.x + (blockWidth * STATE.landingSiteWidth);

				lc.tripped = true;
			}
			else
			{
				int rescuee_count = rescuees_per_site;
				while (rescuee_count-->0)
				{
					RescueeController rc = RescueeFactory.MakeRescuee();
					// x stays one block in from each pad edge; y sits 0.2 above the pad start.
					rc.transform.position = new Vector3(v2floor.x + Random.Range(blockWidth, ((STATE.landingSiteWidth*blockWidth)-blockWidth)), v2floor.y + 0.2f, RescueeFactory.RescueeNominalZ);

					rc.xLeftLimit = v2floor.x;
					rc.xRightLimit = v2floor.x + (blockWidth * STATE.landingSiteWidth);
					
					lc.RescueesToMonitor.Add(rc);
				}
			}
			
			for (int landingChunk = 0; landingChunk < STATE.landingSiteWidth; landingChunk++)
			{
				// The start marker goes at the middle block (width/2 by integer division: 4 gives
				// 2, 6 gives 3), 3 units above the floor before that block is added.
				if (currentSite == STATE.homeBaseLSNO && landingChunk == (STATE.landingSiteWidth/2)) {
					GameObject marker = new GameObject();
					marker.transform.position = v2floor + new Vector3(0f, 3f, 0f);

					marker.transform.SetParent(goStarts.transform);
				}

				GameObject goScenery = AddChunk(MakeLandable(), blockWidth, 0f);
				// A small vertical jitter after each pad block leaves the pad only nearly flat.
				v2floor += new Vector3(0f, Random.Range(-0.1f, 0.1f), 0f);
				goScenery.transform.SetParent(goFixed.transform);
				goScenery.tag = "landable";

				// Handle color of the ground
				lc.BlocksToColorize.Add(goScenery.transform.GetChild(0).gameObject);

				// The middle block of each pad gets one prop: the home site a sign, the first
				// non-home site at or after monster_site the monster, every other site a soda
				// machine. Example: 3 sites, home 1 and monster_site 1 give a soda machine at 0,
				// the sign at 1 and the monster at 2.
				if (landingChunk == (STATE.landingSiteWidth/2)) {
					if (currentSite == STATE.homeBaseLSNO) {
						float randomshift = Random.Range(-2f, 2f);
						GameObject sign = Object.Instantiate(
							Resources.Load<GameObject>("Prefabs/20141227_airport1_blinkingborder_prefab")
							) as GameObject;
						sign.transform.position = lastCenterPos + new Vector3(randomshift, 0f, 5f);
						sign.transform.SetParent(goFixed.transform);
					} else if (currentSite >= monster_site) {
						// Only the first site at or after monster_site gets a monster
						monster_site = 1000;
						ocds1 t_ocds = ocds1.Create(lastCenterPos + (Vector3.left * 2.5f) + (Vector3.forward * 5f));
						t_ocds.transform.SetParent(goFixed.transform);
					} else {
						float randomshift = Random.Range(-2f, 2f);
						GameObject sodamachine = Object.Instantiate(
							Resources.Load<GameObject>("Prefabs/sodamachine2_standing_smoking")
							) as GameObject;
						sodamachine.transform.position = lastCenterPos + new Vector3(randomshift, 0f, 5f);
						sodamachine.transform.SetParent(goFixed.transform);
					}
				}
				
				// Half the pad blocks on average get a tree at z -5, the opposite depth from the
				// props at +5.
				if (Random.Range(0, 100) < 50) {
					Vector3 treeshift = new Vector3(Random.Range(-1.5f, 1.5f), Random.Range(-0.5f, 0.5f), -5f);
					GameObject tree = CreateRandomTree();
					tree.transform.position = lastCenterPos + treeshift;
					tree.transform.SetParent(goFixed.transform);
				}
						
			}
			
			// No hills follow the last site; the lead-out comes straight after it.
			if (currentSite < (STATE.numLandingSites-1))
			{
				if (SETTINGS.Impulse1Difficulty == Impulse1DifficultyType.CASUAL) {
					// Casual hill: up, steeper up, flat, down, steeper down, each angle jittered
					// by up to 20 degrees.
					float[] a1 = new float[] { 25f, 70f, 0f, -70f, -25f};
					foreach (float f1 in a1) {
						GameObject go = AddChunk(MakeTerrain(), blockWidth, f1+Random.Range(-20, 20));
						go.transform.SetParent(goFixed.transform);
					}
				} else if (EffectiveCeilingHeight > 0.1f) {
					// Under a ceiling, angles step down from 70 by 2 to 24 degrees until they pass
					// -70, making an arch.
					for (int _g=70; _g>-70; _g-=Random.Range(2, 25)) {
						GameObject go = AddChunk(MakeTerrain(), blockWidth, _g+Random.Range(-10, 10));
						go.transform.SetParent(goFixed.transform);
					}
				} else {
					
					// Rises for negative _g, near-flat at 0 and falls for positive _g. Example:
					// t_a1 = -3 and t_a2 = 4 give 3 rising, 1 flat and 4 falling pieces.
					int t_a1 = -Random.Range(2, 10);
					int t_a2 = +Random.Range(2, 10);
					for (int _g=t_a1; _g<=t_a2; _g++) {
						float degrees = Random.Range(10, 110);
						if (_g>0) {
							degrees = -degrees;
						}
						if (_g==0) {
							degrees = Random.Range(-10, 10);
						}
						GameObject go = AddChunk(MakeTerrain(), blockWidth, degrees);
						go.transform.SetParent(goFixed.transform);
					}
				}
			}
		}

		for (int _x=0; _x<intialSceneryPieces; _x++) {
			// The ceiling ramps down from 24/25 of the desired height to 0 at the last piece,
			// while the lead-out climbs at 20 to 109 degrees.
			EffectiveCeilingHeight = ((intialSceneryPieces-1)-_x)*DesiredCeilingHeight/intialSceneryPieces;
			GameObject go = AddChunk(MakeTerrain(), blockWidth, Random.Range(20, 110));
			go.transform.SetParent(goFixed.transform);
		}
		
		GameObject goplasma = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Cube")) as GameObject;
		goplasma.AddComponent<PlasmaSwirling1>();
		// Walls are 10 thick and centred 5 outside r_overall, so their inner faces sit on its
		// edges; the side walls extend 10 beyond its top and bottom.
		float plasrad = 10f;
		goplasma.transform.position = new Vector3(r_overall.x - 5f, r_overall.center.y, 0f);
		goplasma.transform.localScale = new Vector3(plasrad, r_overall.height + (plasrad*2f), plasrad);
		goplasma.name = "Boundary-Left";
		goplasma.transform.SetParent(goFixed.transform);
		
		// Copies carry the left wall's swirl component and scale; the top wall's scale is then
		// replaced so it spans the width.
		GameObject goplasma2 = Object.Instantiate(goplasma) as GameObject;
		goplasma2.transform.position = new Vector3(r_overall.x + r_overall.width + 5f, r_overall.center.y, 0f);
		goplasma2.name = "Boundary-Right";
		goplasma2.transform.SetParent(goFixed.transform);
		
		GameObject goplasma3 = Object.Instantiate(goplasma) as GameObject;
		goplasma3.transform.position = new Vector3(r_overall.center.x, r_overall.y + r_overall.height + 5f, 0f);
		goplasma3.transform.localScale = new Vector3(r_overall.width + (plasrad*2f), plasrad, plasrad);
		goplasma3.name = "Boundary-Top";
		goplasma3.transform.SetParent(goFixed.transform);

		DeletePrefabs();

		return goRoot;
	}
}
