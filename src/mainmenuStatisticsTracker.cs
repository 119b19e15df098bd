/*
 * Icon-and-count badge placed by mainmenu through Create. Its coroutine loops over every StatMode
 * in turn, fading alpha in over AlphaInterval, holding for 3 seconds, then fading out. OnGUI
 * squeezes the icon horizontally by alpha and draws the matching total underneath.
 */
using System.Collections;
using UnityEngine;

public class mainmenuStatisticsTracker : MonoBehaviour
{
	public enum StatMode
	{
		Alive,
		Death,

		MAX

	};

	const float AlphaInterval = 0.2f;

	Rect r_all;

	StatMode statMode;

	float alpha = 0;

	public static mainmenuStatisticsTracker Create( Rect r )
	{
		mainmenuStatisticsTracker sst = new GameObject("mainmenuStatisticsTracker.Create();").AddComponent<mainmenuStatisticsTracker>();

		sst.r_all = r;

		return sst;
	}

	IEnumerator Start()
	{
		while( true)
		{
			for( int i = 0 ; i < (int) StatMode.MAX ; i++ )
			{
				statMode = (StatMode) i;

				for( float t = 0 ; t < AlphaInterval ; t += Time.deltaTime )
				{
					// For example, at t = 0.1 alpha is 0.1 / 0.2 = 0.5.
					alpha = t / AlphaInterval;
					yield return null;
				}
				alpha = 1;

				yield return new WaitForSeconds( 3 );

				for( float t = 0 ; t < AlphaInterval ; t += Time.deltaTime )
				{
					alpha = (AlphaInterval - t) / AlphaInterval;
					yield return null;
				}
				alpha = 0;
			}
		}
	}

	void OnGUI()
	{
		Texture2D t2d = LAZY.t2d_white32x32;
		string s = string.Empty;
		switch(statMode)
		{
		case StatMode.Alive:
			t2d = LAZY.t2d_synty_alive;
			s = string.Format( "{0}", Statistics.TotalRescueesRescued );
			break;
		case StatMode.Death:
			t2d = LAZY.t2d_synty_death;
			s = string.Format( "{0}", Statistics.TotalDeaths );
			break;
		default: return;
		}
		Rect r = r_all;
		GUI.matrix = Matrix4x4.identity;
		// Adding 0.001 keeps the horizontal scale above zero when alpha is 0.
		Vector2 zoom = new Vector2( 1 * (0.001f + alpha), 1 );
		GUIUtility.ScaleAroundPivot( zoom, r.center );
		GUI.DrawTexture( r, t2d );
		r.y += r.height;
		r.height *= 0.35f;
		// The matrix is reset so the count label, placed below the icon at 35% of its height, is
		// not squeezed.
		GUI.matrix = Matrix4x4.identity;
		GUI.Label( r, s, OurStyles.LABELCJ(12) );
	}
}
