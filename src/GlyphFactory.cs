using System;
using UnityEngine;

public static class GlyphFactory
{
	public static void MakeText( string text ) { throw new NotImplementedException(); }
}
