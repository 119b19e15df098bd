/*
 * Builds a side-view level as one continuous chain of fixed-length segments. Create lays a lead-in
 * stretch, then for each landing site a flat pad followed by a gap, then a lead-out stretch, and
 * AddOneSinPiece produces every piece. Each piece starts where the previous one ended (the shared
 * v2floor), gets a tilted BoxCollider and is recorded in linesegs. Sloped pieces follow the sine
 * of a running phase with random jitter, so the ground undulates. Once all pieces exist,
 * FabricateVisibleGeometry sweeps a 2D cross-section along the segments into one mesh and grows
 * r_overall, which then places and sizes the backdrop quad.
 */
using UnityEngine;
using System.Collections.Generic;
public class LevelMakerRibbonOfGround {
	public static float verticalPerturbance;
	static Vector3 v2floor;
	public static Rect r_overall;
	static GameObject goRoot, goFixed, goStarts;
	/// <summary>
	/// Running slope phase. The rate stays zero until AddOneSinPiece picks a random rate in [0.1,
	/// 0.2], and Create zeroes it after each stretch so every stretch gets its own rate.
	/// </summary>
	static float sinAngle = 0f, rateOfSinAngle = 0f;
	/// <summary>
	/// X component of the piece direction before normalizing; with 1 and a sine in [-1, 1], slopes
	/// stay within 45 degrees, and larger values flatten them.
	/// </summary>
	public static float baseRelativeAngling = 1f;
	public static float minAngularJitter = 0.25f;
	public static float maxAngularJitter = 0.7f;
	/// <summary>
	/// Integer Random.Range excludes the maximum and Create's loop counts down to zero inclusive,
	/// so with these values a gap has 11 to 30 pieces.
	/// </summary>
	public static int minBlocksBetweenLandingBases = 10;
	public static int maxBlocksBetweenLandingBases = 30;
	static float blockWidth = 5f;
	static List<LineSeg> linesegs;
	/// <summary>
	/// Each instance takes the next number from a static counter that nothing resets, so indices
	/// stay unique across builds; the closing segment added in FabricateVisibleGeometry also takes
	/// one.
	/// </summary>
	class LineSeg {
		static int _index = 0;
		public int index;
		public Vector3 origin, length;
		public LineSeg() {
			index = _index;
			_index++;
		}
	}
	/// <summary>
	/// Grows r_overall in x and y just enough to contain v3; the rect starts at the origin with
	/// zero size, so it always includes the origin. Example: x = 0, width = 10 and a point at x =
	/// -3 give diff 3, x = -3, width = 13.
	/// </summary>
	static void StretchOverallRect(Vector3 v3) {
		float diff;
		if (v3.x < r_overall.x) {
			diff = r_overall.x - v3.x;
			r_overall.x -= diff;
			r_overall.width += diff;
		}
		if (v3.x > (r_overall.x + r_overall.width)) {
			diff = v3.x - (r_overall.x + r_overall.width);
			r_overall.width += diff;
		}
		if (v3.y < r_overall.y) {
			diff = r_overall.y - v3.y;
			r_overall.y -= diff;
			r_overall.height += diff;
		}
		if (v3.y > (r_overall.y + r_overall.height)) {
			diff = v3.y - (r_overall.y + r_overall.height);
			r_overall.height += diff;
		}
	}
	static void SetupDefaultValues() {
		if (STATE.numLandingSites < 2)
			STATE.numLandingSites = 2;

		if (verticalPerturbance == 0f)
			verticalPerturbance = 0.1f;
	}
	static float farbackZ;
	/// <summary>
	/// Appends one blockWidth-long segment at v2floor and advances v2floor to its end, so segments
	/// form an unbroken chain. Landable pieces are flat, but they still advance the phase and draw
	/// the jitter random numbers.
	/// </summary>
	static GameObject AddOneSinPiece(bool landable) {
		if (rateOfSinAngle == 0f)
			rateOfSinAngle = Random.Range(0.1f, 0.2f);
		
		sinAngle += rateOfSinAngle;
		Vector3 diff;
		float effSinAngle = sinAngle;
		if (maxAngularJitter > minAngularJitter) {
			// A random sign (0 or 1 mapped to -1 or +1) times a magnitude between min and max,
			// applied to this piece only and not carried into sinAngle.
			effSinAngle += ((Random.Range(0, 2)*2)-1) * Random.Range(minAngularJitter, maxAngularJitter);
		}
		diff = new Vector3(baseRelativeAngling, Mathf.Sin(effSinAngle), 0f);
		if (landable) {
			diff = new Vector3(1f, 0f, 0f);
		}
		// Example: a sine of 1 gives (1, 1), normalized and scaled to about (3.54, 3.54); a
		// landable piece gives (5, 0).
		diff = diff.normalized * (blockWidth);
		LineSeg ls = new LineSeg();
		ls.origin = v2floor;
		ls.length = diff;

		GameObject bc = null;
			bc = new GameObject();
			bc.AddComponent<BoxCollider>();
			bc.transform.position = ls.origin + (ls.length * 0.5f);
			
			// move the BoxCollider origin to half-height on the normal
			bc.transform.position += Quaternion.Euler(0f, 0f, -90f) * ls.length.normalized * 0.5f;
			
			// The -90 degree turn about z points the shift to the right of the travel direction,
			// below a rightward segment, so the 1-unit-thick box's top face lies on the segment.
			// The extra 0.5 of width overlaps neighbours by 0.25 at each end, closing gaps at
			// joints where the slope changes.
			bc.transform.localScale = new Vector3(blockWidth+0.5f, 1f, 11f);

			float angle = Mathf.Atan2(ls.length.y, ls.length.x);
			angle = 180f * angle / Mathf.PI;
			bc.transform.localRotation = Quaternion.Euler(0f, 0f, angle);

			bc.name = string.Format("BoxCollider:{0}", ls.index);

		linesegs.Add(ls);
		v2floor += ls.length;

		if (landable) {
			bc.tag = "landable";
		}

		bc.transform.SetParent(goFixed.transform);
		return bc;
	}
	/// <summary>
	/// Each segment contributes one ring of vertices at its origin, and consecutive rings are
	/// joined by quads. A copy of the last segment is appended at that segment's end so its far end
	/// also gets a ring; this adds to the caller's list.
	/// </summary>
	static GameObject FabricateVisibleGeometry(List<LineSeg> lsl) {
		GameObject go = new GameObject("RibbonChunk");

		LineSeg ls0 = lsl[lsl.Count-1];
		LineSeg ls1 = new LineSeg();
		ls1.origin = ls0.origin + ls0.length;
		ls1.length = ls0.length;
		lsl.Add(ls1);

		// Mesh (3D geometry)
		MeshFilter mf = go.AddComponent<MeshFilter>();
		MeshRenderer mr = go.AddComponent<MeshRenderer>();
		Mesh meshLandscape = new Mesh();
		mr.material = Resources.Load("Textures/RibbonGround/ribbonground_mtl") as Material;

		List<Vector3> li_vertices = new List<Vector3>();
		List<int> li_tris = new List<int>();
		List<Vector3> li_norms = new List<Vector3>();
		List<Vector2> li_uvs = new List<Vector2>();

		Vector2[] profile2 = makeribbongroundoffsettable.v2_profile1;
		int numProfilePoints = profile2.Length;
		// The last profile point's x becomes the deepest z; Create uses farbackZ to put the
		// backdrop just behind the ribbon.
		farbackZ = profile2[numProfilePoints-1].x;
		
		Vector3[] v3_profilePoints = new Vector3[numProfilePoints];
		int[] ia_profileVerts = new int[numProfilePoints];
		Vector3[] v3_appliedProfilePoints = new Vector3[numProfilePoints];
		int[] ia_appliedProfileVerts = new int[numProfilePoints];
		float[] fa_profilePointProportions = new float[numProfilePoints];
		float totalProfileLength = 0f;
		// Cumulative arc length along the profile; index 0 stays 0.
		for (int i=1; i<numProfilePoints; i++) {
			float addDistance = (profile2[i] - profile2[i-1]).magnitude;
			totalProfileLength += addDistance;
			fa_profilePointProportions[i] = totalProfileLength;
		}
		// Maps arc length s to (1.5 s + L/2) / L, so v runs from 0.5 at the first point to 2.0 at
		// the last. Example: L = 10 gives 0.5 at s = 0 and 2.0 at s = 10.
		for (int i=0; i<numProfilePoints; i++) {
			fa_profilePointProportions[i] *= 1.5f;
			fa_profilePointProportions[i] += totalProfileLength / 2f;
			fa_profilePointProportions[i] /= totalProfileLength;
		}

		string sss = string.Empty;
		for (int i=0; i<numProfilePoints; i++) {
			sss += string.Format("{0:0.00}, ", fa_profilePointProportions[i]);
		}
		Debug.Log(sss);

		bool hasSavedSeg = false;

		float uvScalar = 0f;
		float prevUVdistance = 0f;

		foreach (LineSeg ls in lsl) {

			float angle1 = Mathf.Atan2(ls.length.normalized.y, ls.length.normalized.x);
			// The cross-section tilts by only a fifth of the segment's slope angle.
			angle1 *= 0.2f;

			Vector3 o1 = ls.origin;
			for (int i=0; i<numProfilePoints; i++) {
				// Profile x goes to depth and y stays height, so the ring lies in a constant-x
				// plane before the rotation about z tilts it.
				Vector3 v3app = new Vector3(0f, profile2[i].y, profile2[i].x);
				v3app = Quaternion.Euler(0f, 0f, 180f * angle1 / Mathf.PI) * v3app;
				v3app = v3app + o1;
				v3_appliedProfilePoints[i] = v3app;
				ia_appliedProfileVerts[i] = li_vertices.Count;
				li_vertices.Add(v3app);
				li_norms.Add(Vector3.up);

				li_uvs.Add(new Vector2(uvScalar, fa_profilePointProportions[i]));
				// r_overall ends up bounding the rendered ribbon vertices in x and y.
				StretchOverallRect(v3app);
			}

			// u advances by segment length over profile length, so texture scale along the path
			// follows world distance.
			prevUVdistance = ls.length.magnitude / totalProfileLength;
			uvScalar += prevUVdistance;

			// The first ring has no predecessor, so faces start with the second ring; each pair of
			// adjacent profile points between the previous and current ring makes two triangles.
			if (hasSavedSeg) {
				for (int i=0; i<numProfilePoints-1; i++) {
					//
					// wind to make faces point outward of the cylinder
					//
					li_tris.Add(ia_profileVerts[i]);
					li_tris.Add(ia_profileVerts[i+1]);
					li_tris.Add(ia_appliedProfileVerts[i]);
					li_tris.Add(ia_appliedProfileVerts[i]);
					li_tris.Add(ia_profileVerts[i+1]);
					li_tris.Add(ia_appliedProfileVerts[i+1]);
				}
			}

			// The current ring becomes the previous ring for the next segment.
			for (int i=0; i<numProfilePoints; i++) {
				v3_profilePoints[i] = v3_appliedProfilePoints[i];
				ia_profileVerts[i] = ia_appliedProfileVerts[i];
			}
			hasSavedSeg = true;
		}

		meshLandscape.vertices = li_vertices.ToArray();
		meshLandscape.triangles = li_tris.ToArray();
		meshLandscape.normals = li_norms.ToArray();
		meshLandscape.uv = li_uvs.ToArray();
		meshLandscape.RecalculateBounds();
		// Replaces the placeholder up normals with normals derived from the triangles.
		meshLandscape.RecalculateNormals();
		mf.mesh = meshLandscape;

		go.transform.SetParent(goFixed.transform);

		return go;
	}
	/// <summary>
	/// Order matters: all pieces must exist before FabricateVisibleGeometry reads linesegs, and the
	/// backdrop is placed only after the mesh vertices have grown r_overall.
	/// </summary>
	public static GameObject Create() {
		SetupDefaultValues();
		
		goRoot = new GameObject("LevelMakerRibbonOfGround.Create()");
		goFixed = new GameObject("Fixed");
		goFixed.transform.SetParent(goRoot.transform);
		goStarts = new GameObject("Starts");
		goStarts.transform.SetParent(goRoot.transform);

		linesegs = new List<LineSeg>();

		if (STATE.numLandingSites < 4)
			STATE.numLandingSites = 4;

		if (STATE.landingSiteWidth < 4)
			STATE.landingSiteWidth = 4;

		v2floor = Vector3.zero;
		r_overall = new Rect(0f, 0f, 0f, 0f);

		RescueeFactory.ClearRescueeList();
		// Random starting phase, so the first slopes differ per build.
		sinAngle = Random.Range(0f, 2*Mathf.PI);
		rateOfSinAngle = 0f;
		STATE.homeBaseLSNO = Random.Range(0, STATE.numLandingSites);

		int pieces_to_gen = 25;
		for (int _x=0; _x<pieces_to_gen; _x++) {
			AddOneSinPiece(false);
		}
		rateOfSinAngle = 0f;

		// Site 0 records the home-pad x range, is marked tripped and gets the start point; every
		// other site gets four rescuees. Each site then adds landingSiteWidth flat pieces and a
		// gap.
		for (int isite=0; isite<STATE.numLandingSites; isite++) {
			LevelColorizerFromRescuee lc = (new GameObject()).AddComponent<LevelColorizerFromRescuee>();
			if (isite == 0) {
				STATE.SpaceTaxiHomeLeftX = v2floor.x;
				STATE.SpaceTaxiHomeRightX = v2floor.x + (blockWidth * STATE.landingSiteWidth);
				lc.tripped = true;
				
				GameObject sp = new GameObject();
				// The start point sits 3 units above the pad, offset by blockWidth times
				// landingSiteWidth/2 in integer division: width 4 gives 10, the pad's middle.
				sp.transform.position = v2floor + (new Vector3(0f, 3f, 0f) + new Vector3(blockWidth * (STATE.landingSiteWidth/2), 0f, 0f));
				sp.transform.SetParent(goStarts.transform);
			} else {
				int rescuee_count = 4;
				while (rescuee_count-->0)
				{
					RescueeController rc = RescueeFactory.MakeRescuee();
					// x is drawn from one block in from each pad edge: width 4 gives v2floor.x
					// plus [5, 15). The pad is flat, so v2floor.y is its height.
					rc.transform.position = new Vector3(v2floor.x + Random.Range(blockWidth, ((STATE.landingSiteWidth*blockWidth)-blockWidth)), v2floor.y + 0.5f, RescueeFactory.RescueeNominalZ);

					rc.xLeftLimit = v2floor.x;
					rc.xRightLimit = v2floor.x + (blockWidth * STATE.landingSiteWidth);
					lc.RescueesToMonitor.Add(rc);
				}
			}

			for (int _x=0; _x<STATE.landingSiteWidth; _x++) {
				AddOneSinPiece(true);
			}
			
			for (int _x=Random.Range(minBlocksBetweenLandingBases, maxBlocksBetweenLandingBases); _x>=0; _x--) {
				AddOneSinPiece(false);
			}
			rateOfSinAngle = 0f;
		}

		for (int _x=0; _x<pieces_to_gen; _x++) {
			AddOneSinPiece(false);
		}
		rateOfSinAngle = 0f;

		FabricateVisibleGeometry(linesegs);

		GameObject farback = GameObject.CreatePrimitive(PrimitiveType.Quad);
		farback.name = "BackDrop";
		farback.transform.localRotation = Quaternion.Euler(90f, 180f, 0f);
		farback.transform.position = new Vector3(r_overall.center.x, r_overall.center.y, (farbackZ + 0.2f));
		farback.transform.localScale = new Vector3(r_overall.width, 1f, r_overall.height) * 0.1f;
		farback.transform.SetParent(goFixed.transform);

		return goRoot;
	}
}
