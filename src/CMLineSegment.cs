/*
 * Level-definition segment from a to b with a text tag; a tag containing "forest" gets trees
 * planted, and the default tag is empty.
 */
using UnityEngine;



public class CMLineSegment
{
	public Vector3 a;
	public Vector3 b;
	public string stringTag;

	public CMLineSegment(Vector3 _a, Vector3 _b)
	{
		this.a = _a;
		this.b = _b;
		this.stringTag = string.Empty;
	}

	public CMLineSegment(Vector3 _a, Vector3 _b, string _stringTag)
	{
		this.a = _a;
		this.b = _b;
		this.stringTag = _stringTag;
	}
}
