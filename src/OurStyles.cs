using UnityEngine;

/// <summary>
/// Text styles; a font size is given in points of a notional screen NotionalPointWidth wide and
/// scaled to the real screen width.
/// </summary>
public static class OurStyles
{
	public const float NotionalPointWidth = 320f;

	static GUIStyle Make( string name, int fontSize, TextAnchor alignment )
	{
		GUIStyle style = name;
		style.fontSize = (int)(fontSize * Screen.width / NotionalPointWidth);
		style.alignment = alignment;
		return style;
	}

	public static GUIStyle BUTTONBASE( int fontSize )
	{
		return Make( "button", fontSize, TextAnchor.MiddleCenter );
	}

	public static GUIStyle LABELCJ( int fontSize )
	{
		return Make( "label", fontSize, TextAnchor.MiddleCenter );
	}

	public static GUIStyle LABELLJ( int fontSize )
	{
		return Make( "label", fontSize, TextAnchor.MiddleLeft );
	}

	public static GUIStyle LABELRJ( int fontSize )
	{
		return Make( "label", fontSize, TextAnchor.MiddleRight );
	}

	public static GUIStyle LABELULX( int fontSize )
	{
		GUIStyle style = Make( "label", fontSize, TextAnchor.UpperLeft );
		style.wordWrap = true;
		return style;
	}
}
