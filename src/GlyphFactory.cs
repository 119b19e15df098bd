using UnityEngine;

/// <summary>
/// Builds a line of text as a GameObject with a glyph child per character.
/// </summary>
public static class GlyphFactory
{
	const float GlyphSpacing = 1.1f;

	public static GameObject MakeText( string text )
	{
		GameObject go = new GameObject( "GlyphFactory.MakeText(" + text + ")" );
		for( int i = 0; i < text.Length; i++ )
		{
			GameObject glyph = GameObject.CreatePrimitive( PrimitiveType.Quad );
			glyph.name = text.Substring( i, 1 );
			glyph.transform.SetParent( go.transform );
			glyph.transform.localPosition = Vector3.right * i * GlyphSpacing;
		}
		return go;
	}
}
