/*
 * Test scene that builds glyph text for "Foo!" at start.
 */
using UnityEngine;


public class ztestonly_text1 : MonoBehaviour
{
	void Start()
	{
		GlyphFactory.MakeText( "Foo!" );
	}
}
