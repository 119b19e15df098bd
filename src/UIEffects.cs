using UnityEngine;

/// <summary>
/// Time-driven GUI effects. The wiggles change GUI.matrix, which callers reset afterwards.
/// </summary>
public static class UIEffects
{
	const float WiggleDegrees = 3f;
	const float WiggleRate = 9f;

	static float WiggleAngle()
	{
		return Mathf.Sin( Time.unscaledTime * WiggleRate ) * WiggleDegrees;
	}

	public static void Wiggle( Rect r )
	{
		GUIUtility.RotateAroundPivot( WiggleAngle(), r.center );
	}

	public static void WiggleRJ( Rect r )
	{
		GUIUtility.RotateAroundPivot( WiggleAngle(), new Vector2( r.xMax, r.center.y ) );
	}

	public static Color Glowy( Color c )
	{
		float k = 0.75f + 0.25f * Mathf.Sin( Time.unscaledTime * 6f );
		return new Color( c.r * k, c.g * k, c.b * k, c.a );
	}

	public static Color Glowy()
	{
		return Glowy( Color.white );
	}

	public static Color Yellowy()
	{
		return Glowy( Color.yellow );
	}

	public static Color PulseBlackToWhite( float rate )
	{
		float v = Mathf.PingPong( Time.unscaledTime * rate, 1f );
		return new Color( v, v, v );
	}

	/// <summary>
	/// 0..1 over one period; the other caption takes 1 minus this.
	/// </summary>
	public static float CrossFade2Alphas( float period )
	{
		return 0.5f + 0.5f * Mathf.Sin( Time.unscaledTime * 2f * Mathf.PI / period );
	}
}
