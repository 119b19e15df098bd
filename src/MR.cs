using UnityEngine;

/// <summary>
/// The main layout rect. In portrait it is the whole screen; on a landscape screen it is a
/// portrait-shaped column at X, leaving the right side for mainmenuMobileUpsell.LMR.
/// </summary>
public static class MR
{
	/// <summary>
	/// Width over height of the column on a landscape screen.
	/// </summary>
	const float ColumnAspect = 9f / 16f;

	public static bool LS { get { return Screen.width > Screen.height; } }
	public static float H { get { return Screen.height; } }
	public static float W { get { return LS ? H * ColumnAspect : Screen.width; } }
	public static float X { get { return 0f; } }

	/// <summary>
	/// Fractions of the main rect.
	/// </summary>
	public static Rect SR( float x, float y, float w, float h )
	{
		return new Rect( X + x * W, y * H, w * W, h * H );
	}

	/// <summary>
	/// Fractions of the whole screen.
	/// </summary>
	public static Rect SRS( float x, float y, float w, float h )
	{
		return new Rect( x * Screen.width, y * Screen.height, w * Screen.width, h * Screen.height );
	}

	/// <summary>
	/// Sized like SR, anchored to the screen's left edge.
	/// </summary>
	public static Rect SRL( float x, float y, float w, float h )
	{
		return new Rect( x * W, y * H, w * W, h * H );
	}

	/// <summary>
	/// Sized like SR, anchored to the screen's right edge.
	/// </summary>
	public static Rect SRR( float x, float y, float w, float h )
	{
		return new Rect( Screen.width - W + x * W, y * H, w * W, h * H );
	}
}
