/*
 * Builds a playable level under one new GameObject and records its start positions, payload
 * objects and goal objects, by one of three routes. The routes are a cube valley traced along a
 * cosine curve, a prefab loaded from Resources whose named children are read, or a level
 * definition whose line segments become cube chains and whose spots are given roles, with random
 * mirroring. Each factory adds a fresh controller first; AddComponent runs Awake at once, so the
 * lists and the bouncy physic material exist before the factory fills them. Payloads call
 * ApplyGoalForces every frame through a global reference, and Update ties the first goal's radar
 * blip to the first payload's state.
 */
using System.Collections.Generic;

using UnityEngine;




public class CMLevelController : MonoBehaviour
{

	public List<Vector3> starts;



	public List<CMPayloadController> payloads;

	public List<CMGoalController> goals;





	/// <summary>
	/// Shared physic material, put on the colliders of every generated cube and of every prefab
	/// geometry child that has one.
	/// </summary>
	PhysicMaterial pm;






	void Awake()
	{
		starts = new List<Vector3>();

		payloads = new List<CMPayloadController>();
		goals = new List<CMGoalController>();

		pm = Resources.Load<PhysicMaterial>("CM/Physic Materials/BouncyHalf");
	}



	/// <summary>
	/// Any name the switch doesn't know logs a warning and falls through to the "sin" layout.
	/// </summary>
	public static CMLevelController CreateCreatedLevel(string createLevelName)
	{
		CMLevelController toret = new GameObject(string.Format(
			"CMLevelController.CreateCreatedLevel({0});",
			createLevelName))
			.AddComponent<CMLevelController>();


		switch (createLevelName)
		{
		default:
			Debug.LogWarning(string.Format("CreateCreatedLevel({0}): don't know that argument! doing 'sin'",
				createLevelName));

			goto case "sin";

		case "sin":
			int metaL = 45;
			// Places 91 cubes at x = -45 to 45; xpi runs from -π to π, so the cube at x = 0 sits
			// near y = -10 and the two ends near y = +10, giving a valley with ±0.2 jitter.
			for (int xx = -metaL; xx <= metaL; xx++)
			{
				float xpi = xx * Mathf.PI / metaL;

				GameObject cubi = GameObject.CreatePrimitive(PrimitiveType.Cube);

				cubi.transform.position =
					Vector3.down * (Mathf.Cos(xpi) * 10f + Random.Range(-0.2f, 0.2f)) +
					Vector3.right * xx;

				// Even x gets depth 1.5 and odd x gets 2; the bit test also works for negative x,
				// since -1 & 1 is 1.
				float depth = ((xx & 1) == 0) ? 1.5f : 2f;

				cubi.transform.localScale = new Vector3(1.3f, 2.5f, depth);


				cubi.transform.SetParent(toret.transform);

				cubi.GetComponent<Collider>().material = toret.pm;
			}

			// Payload near the valley centre, goal high on the left at x = -25, start high on the
			// right at x = 25.
			toret.payloads.Add(CMPayloadController
				.Create(new Vector3(Random.Range(-3f, 3f), Random.Range(10f, 20f), 0)));
			toret.goals.Add(CMGoalController.Create(new Vector3(-25, Random.Range(10f, 20f), 0)));

			toret.starts = new List<Vector3>();
			toret.starts.Add(new Vector3(25, Random.Range(12f, 25f), 0));
			break;
		}


		return toret;
	}



	public static CMLevelController LoadPrefabLevel(string prefabLevelName)
	{
		CMLevelController toret = new GameObject(
			string.Format("CMLevelController.LoadPrefabLevel({0});",
			prefabLevelName))
			.AddComponent<CMLevelController>();

		// The name is relative to a Resources folder, so the prefab must sit under
		// Resources/CM/Levels.
		prefabLevelName = "CM/Levels/" + prefabLevelName;

		GameObject level  = Instantiate(
				Resources.Load<GameObject>(prefabLevelName)) as GameObject;
		level.transform.SetParent(toret.transform);
		// Only direct children of the prefab root are read, and any other child name is ignored;
		// positions are world space, and the new root sits at the origin.
		foreach (Transform tcchild in level.transform)
		{
			switch (tcchild.name)
			{
			case "start":
				toret.starts.Add(tcchild.position);
				break;
			case "payload":
				toret.payloads.Add(CMPayloadController
					.Create(tcchild.position));
				break;
			case "goal":
				toret.goals.Add(CMGoalController.Create(tcchild.position));
				break;
			case "geometry":
				// Only direct children of "geometry" get the bouncy material, and children without
				// a collider are skipped.
				foreach (Transform child in tcchild)
				{
					Collider cc = child.GetComponent<Collider>();
					if (cc != null)
					{
						cc.material = toret.pm;
					}

				}
				break;
			}
		}


		return toret;
	}



	/// <summary>
	/// Mirrors across the x = 0 plane, e.g. (3, 2, 0) becomes (-3, 2, 0) when flipX is true.
	/// </summary>
	public static Vector3 ApplyFlipX(Vector3 v, bool flipX)
	{
		return flipX ? new Vector3(-v.x, v.y, v.z) : v;
	}

	public static CMLevelController LoadSheditLevel(string sheditLevelName)
	{
		bool FlipX = (Random.Range(0f, 1f) < 0.5f);

		// Counter in the range 0 to 7, shared by all forest segments, so the first tree can appear
		// on the first forest cube.
		int PlantEveryNSegments = Random.Range(0, 8);

		CMSheditLevelDef sld = CMSheditLevelDef.Find(sheditLevelName);
		if (sld == null)
		{
			Debug.LogError(string.Format(
				"CMLevelController.LoadSheditLevel({0}); unable to find that levelName",
				sheditLevelName));
			// Returns before any GameObject is created, so an unknown name leaves nothing in the
			// scene.
			return null;
		}

		CMLevelController LevelInProgress = new GameObject(
			string.Format("CMLevelController.LoadSheditLevel({0});",
			sheditLevelName))
			.AddComponent<CMLevelController>();


		float LevelScale = 1.5f;

		List<Material> forestMaterials = new List<Material>();
		{
			// N is 3 to 7 and the loop is inclusive, so N + 1 shades are made; with N = 4 the lerp
			// fractions are 0, 0.25, 0.5, 0.75 and 1.
			int N = Random.Range(3, 8);
			Color c0 = new Color(0.6f, 0.4f, 0.2f);
			Color c1 = new Color(0.4f, 0.3f, 0.15f);


			Material d  = new Material(Shader.Find("Diffuse"));

			for (int i = 0; i <= N; i++)
			{
				Material m = new Material(d);

				m.color = Color.Lerp(c0, c1, (float)i / N);

				forestMaterials.Add(m);
			}
		}


		GameObject[] TreePrefabs = Resources.LoadAll<GameObject>("CM/Prefabs/ForestTrees/");


		foreach (CMLineSegment ls in sld.lineSegments)
		{
			Vector3 a = ls.a * LevelScale;
			Vector3 b = ls.b * LevelScale;

			a = ApplyFlipX(a, FlipX);
			b = ApplyFlipX(b, FlipX);


			float sl = (a - b).magnitude;
			// Steps 0.7 to 0.9 units along the segment, and fr is clamped so the last cube lands
			// exactly on b; for length 2, steps at about 0, 0.8, 1.6 and 2.4 give cubes at a, 40%,
			// 80% and b.
			for (float x = 0; ; )
			{
				float fr = x / sl;
				if (fr > 1f)
				{
					fr = 1f;
				}

				Vector3 lp = Vector3.Lerp(a, b, fr);

				GameObject cubi = GameObject.CreatePrimitive(PrimitiveType.Cube);

				cubi.transform.position = lp;
				cubi.transform.localRotation = Quaternion.Euler(
					Random.Range(0f, 360f),
					Random.Range(0f, 360f), 0f);

				cubi.transform.SetParent(LevelInProgress.transform);

				cubi.GetComponent<Renderer>().material =
					forestMaterials[Random.Range(0, forestMaterials.Count)];

				cubi.GetComponent<Collider>().material = LevelInProgress.pm;


				// The break comes after the cube is placed, so the end-point cube exists but never
				// gets a tree.
				if (x > sl)
				{
					break;
				}


				if (ls.stringTag.Contains("forest"))
				{
					PlantEveryNSegments--;
					if (PlantEveryNSegments <= 0)
					{
						// After a planting, the next tree comes 4 to 7 forest cubes later; it is
						// parented at the cube centre, so it takes the cube's random rotation.
						PlantEveryNSegments = Random.Range(4, 8);

						GameObject tree = Instantiate(
							TreePrefabs[Random.Range(0, TreePrefabs.Length)]) as GameObject;

						tree.transform.SetParent(cubi.transform);
						tree.transform.localPosition = Vector3.zero;
					}
				}


				x += Random.Range(0.7f, 0.9f);
			}
		}



		int COUNT_START = 0;
		int COUNT_PAYLOAD = 0;
		int COUNT_GOAL = 0;

		bool hasS = false;
		bool hasP = false;
		bool hasG = false;
		bool firstCount = true;

		// Caps the role-assignment loop, which could spin forever if some role has no spot.
		int timeout = 100000;

		List<CMSpot> spots_copy = new List<CMSpot>();
		// Draws spots at random into spots_copy, mirrored and scaled; this shuffled order decides
		// which spot MakeNextCMSpotFromList picks first.
		List<CMSpot> spots_todo = new List<CMSpot>(sld.spots);
		while (spots_todo.Count > 0)
		{
			int ix = Random.Range(0, spots_todo.Count);

			CMSpot cms = spots_todo[ix];
			Vector3 npos = ApplyFlipX(cms.pos, FlipX);
			npos *= LevelScale;
			spots_copy.Add(new CMSpot(npos, cms.flag));
			spots_todo.RemoveAt(ix);
		}
		// Assigns one role per pass. A role with exactly one candidate spot goes first, so another
		// role can't take that spot, because MakeNextCMSpotFromList removes each used spot. That
		// is also why counts are rebuilt on every pass.
		while (!hasS || !hasP || !hasG)
		{
			timeout--;
			if (timeout < 0)
			{
				// On timeout the level is returned anyway, possibly missing a start, payload or
				// goal.
				Debug.LogError("CMLevelController.LoadSheditLevel(): timeout reached zero");
				break;
			}


			COUNT_START = 0;
			COUNT_PAYLOAD = 0;
			COUNT_GOAL = 0;

			foreach (CMSpot cms in spots_copy)
			{
				if ((cms.flag & CMSpotFlag.START) > 0)
				{
					COUNT_START++;
				}
				if ((cms.flag & CMSpotFlag.PAYLOAD) > 0)
				{
					COUNT_PAYLOAD++;
				}
				if ((cms.flag & CMSpotFlag.GOAL) > 0)
				{
					COUNT_GOAL++;
				}
			}

			if (firstCount)
			{
				firstCount = false;

				Debug.LogWarning(string.Format(
					"first_count: s:{0}  p:{1}  g:{2}",
					COUNT_START,
					COUNT_PAYLOAD,
					COUNT_GOAL));
			}


			if (!hasS && COUNT_START == 1)
			{
				hasS = true;
				LevelInProgress.MakeNextCMSpotFromList(spots_copy, CMSpotFlag.START);
			}
			else if (!hasP && COUNT_PAYLOAD == 1)
			{
				hasP = true;
				LevelInProgress.MakeNextCMSpotFromList(spots_copy, CMSpotFlag.PAYLOAD);
			}
			else if (!hasG && COUNT_GOAL == 1)
			{
				hasG = true;
				LevelInProgress.MakeNextCMSpotFromList(spots_copy, CMSpotFlag.GOAL);
			}
			else
			{
				// A random draw may land on a role already placed; that pass then does nothing and
				// the loop tries again.
				switch (Random.Range(0, 3))
				{
				case 0:
					if (!hasS)
					{
						hasS = true;
						LevelInProgress.MakeNextCMSpotFromList(spots_copy, CMSpotFlag.START);
					}
					break;
				case 1:
					if (!hasP)
					{
						hasP = true;
						LevelInProgress.MakeNextCMSpotFromList(spots_copy, CMSpotFlag.PAYLOAD);
					}
					break;
				case 2:
					if (!hasG)
					{
						hasG = true;
						LevelInProgress.MakeNextCMSpotFromList(spots_copy, CMSpotFlag.GOAL);
					}
					break;
				}
			}
		}

		return LevelInProgress;
	}




	/// <summary>
	/// Takes the first spot in list order whose flags include the given bit, builds the matching
	/// start, payload or goal from it, and removes it so no later role can reuse it. Logs an error
	/// if no spot carries the flag.
	/// </summary>
	public void MakeNextCMSpotFromList(List<CMSpot> spotsCopy, CMSpotFlag flag)
	{
		for (int x = 0; x < spotsCopy.Count; x++)
		{
			CMSpot cms = spotsCopy[x];
			if ((cms.flag & flag) > 0)
			{
				switch (flag)
				{
				case CMSpotFlag.START:
					Debug.LogWarning("MakeNextCMSpotFromList:START");
					starts.Add(cms.pos);
					break;
				case CMSpotFlag.PAYLOAD:
					Debug.LogWarning("MakeNextCMSpotFromList:PAYLOAD");
					payloads.Add(CMPayloadController.Create(cms.pos));
					break;
				case CMSpotFlag.GOAL:
					Debug.LogWarning("MakeNextCMSpotFromList:GOAL");
					goals.Add(CMGoalController.Create(cms.pos));
					break;
				}

				spotsCopy.RemoveAt(x);
				return;
			}
		}
		Debug.LogError("MakeNextCMSpotFromList... FAIL!");
	}




	/// <summary>
	/// Pulls the payload toward every goal within 5 units, using full 3D distance, with force 100 /
	/// (0.5 + d): 200 at d = 0, 20 at d = 4.5. The second AddForce opposes the current velocity to
	/// damp it.
	/// </summary>
	public void ApplyGoalForces(CMPayloadController cmpylc)
	{
		foreach (CMGoalController cmgc in goals)
		{
			float d =
				(cmgc.transform.position - cmpylc.transform.position).magnitude;

			if (d < 5f)
			{
				float force = 100f / (0.5f + d);

				Vector3 dd =
					(cmgc.transform.position - cmpylc.transform.position).normalized *
					force;

				cmpylc.GetComponent<Rigidbody>().AddForce(dd);
				cmpylc.GetComponent<Rigidbody>().AddForce(-cmpylc.GetComponent<Rigidbody>().velocity);
			}
		}
	}




	/// <summary>
	/// Indexes element 0 of both lists, so the level needs at least one goal and one payload.
	/// </summary>
	void Update()
	{
		goals[0].EnableRadarBlip = payloads[0].IlluminateGoal();
	}
}
