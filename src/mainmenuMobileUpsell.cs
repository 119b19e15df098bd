/*
 * Shows a mobile upsell label and two store buttons, shifted right by LMR. A press logs the event
 * and starts DoDelayed, which opens the store URL after LaunchDelay and then clears underway.
 * While underway is set, the buttons are skipped, Update advances launchTimer, and offsetter
 * shrinks the images toward zero. Otherwise one image rocks briefly in turn.
 */
using System.Collections;
using UnityEngine;

public class mainmenuMobileUpsell : MonoBehaviour
{
	const float LaunchDelay = 0.8f;

	/// <summary>
	/// Textures are loaded once, on first access, and cached in statics shared by all instances.
	/// </summary>
	static Texture2D _t2d_googleplaystore = null;
	static Texture2D _t2d_iosappstore = null;
	public static Texture2D t2d_googleplaystore
	{
		get
		{
			if( _t2d_googleplaystore == null)
			{
				_t2d_googleplaystore = Resources.Load<Texture2D>(
					"Textures/appstores/google-appstore-button");
			}
			return _t2d_googleplaystore;
		}
	}
	public static Texture2D t2d_iosappstore
	{
		get
		{
			if( _t2d_iosappstore == null)
			{
				_t2d_iosappstore = Resources.Load<Texture2D>(
					"Textures/appstores/appstore_button_iphone");
			}
			return _t2d_iosappstore;
		}
	}

	/// <summary>
	/// Adds the gap between Screen.width and MR.W to x, so rects sit toward the right edge.
	/// </summary>
	public static Rect LMR( float x, float y, float w, float h )
	{
		float dX = (Screen.width - MR.W);
		Rect r = MR.SR( x, y, w, h );
		r.x += dX;
		return r;
	}

	float launchTimer = 0;

	Rect offsetter( Rect r, int which )
	{
		// wipe what our master has applied
		GUI.matrix = Matrix4x4.identity;

		// defer during the app launch, burst at the end
		if( underway != null)
		{
			// Scale falls from 1 toward 0 as the launch nears; for example, with launchTimer 0.4
			// it is (0.8 − 0.4) / 0.8 = 0.5.
			Vector2 burstScale = Vector2.one * (LaunchDelay-launchTimer)/LaunchDelay;
			GUIUtility.ScaleAroundPivot( burstScale, r.center );
			return r;
		}

		// Whole seconds modulo 5, so image 1 rocks during second 1 of each five-second cycle and
		// image 3 during second 3.
		int w = (int) (Time.time % 5);
		if( which == w)
		{
			float RockCycle = Time.time % 1.0f;
			// A half-sine envelope that rises and falls over the second, multiplied by a fast
			// sine, gives a wobble of at most 6 degrees.
			float theta = Mathf.Sin(RockCycle * Mathf.PI) * Mathf.Sin(RockCycle * 16) * 6;
			GUIUtility.RotateAroundPivot( theta, r.center );
		}
		return r;
	}

	IEnumerator DoDelayed( float delay, System.Action action)
	{
		yield return new WaitForSeconds( delay );
		action();
		// Clearing this re-enables the buttons and lets Update reset launchTimer to zero.
		underway = null;
	}

	IEnumerator underway = null;

	void GoMobileUpsell( string destination )
	{
		AppEventHelper.ActionMobileUpsell( destination );
		underway = DoDelayed( LaunchDelay, ()=>{ Application.OpenURL( destination); } );
		StartCoroutine( underway );
	}

	void Update()
	{
		if(  underway == null)
		{
			launchTimer = 0;
		}
		else
		{
			launchTimer += Time.deltaTime;
		}
	}

	void OnGUI()
	{
		Rect r = LMR( 0.1f, 0.24f, 0.8f, 0.1f );
		GUI.Label( r, "Available for your\nmobile phone too!",
			OurStyles.LABELCJ(28) );

		Texture2D t2d = t2d_googleplaystore;
		r = LMR( 0.2f, 0.42f, 0.6f, 0 );
		r.height = r.width * t2d.height / t2d.width;

		// Short-circuit: no button is created while a launch is pending.
		if( underway == null
		&&  GUI.Button( r, "", "" ))
		{
			AUDIO.PlayAccept();
			GoMobileUpsell( "https://play.google.com/store/apps/details?id=com.fenvolix.impulse1" );
		}
		// The button comes before offsetter, so only the texture is rotated or scaled, not the
		// click area.
		offsetter( r, 1 );
		GUI.DrawTexture( r, t2d );

		t2d = t2d_iosappstore;
		// The second button sits 1.7 image heights below the first.
		r.y += r.height * 1.7f;
		r.height = r.width * t2d.height / t2d.width;
		if( underway == null
		&&  GUI.Button( r, "", "" ))
		{
			AUDIO.PlayAccept();
			GoMobileUpsell("https://itunes.apple.com/us/app/impulse-one/id1001814482");
		}
		offsetter( r, 3 );
		GUI.DrawTexture( r, t2d );
	}
}
