/*
 * Reads mouse and arrow-key input each frame and writes it to static fields. The twin-engine
 * scheme fills LeftEngine and RightEngine; the slider scheme fills Power and Steer. In bombs
 * combat mode a press of the fire control sets CommandFire. OnGUI draws the same controls, with
 * the engines that are firing shown in yellow. The layout rects are computed once in Awake from
 * MR.
 */
using UnityEngine;

/// <summary>
/// The flight controls for STATE.impulse1ControlType, with the arrow keys, and a fire button in
/// combat. The commands are read by the ship's engines; the fan input is Critical Mass's.
/// </summary>
public class Impulse1UIButtons : MonoBehaviour
{
	public static Rect r_Radar;
	public static Vector3 RAW_InputFanV3;
	public static float RAW_InputFanPower;
	public static bool CommandFire;

	/// <summary>
	/// Engine commands, 0..1; Steer is the gimbal, -1 (left) to 1.
	/// </summary>
	public static float LeftEngine;
	public static float RightEngine;
	public static float Power;
	public static float Steer;

	const float ControlsHeight = 0.18f;

	Rect r_left;
	Rect r_center;
	Rect r_right;
	Rect r_fire;

	public static void Create()
	{
		new GameObject( "Impulse1UIButtons" ).AddComponent<Impulse1UIButtons>();
	}

	void Awake()
	{
		// The statics outlive the object, so they are zeroed here to stop a previous scene's
		// commands from carrying over.
		LeftEngine = RightEngine = Power = Steer = 0;
		CommandFire = false;
		r_left = MR.SR( 0f, 1f - ControlsHeight, 0.32f, ControlsHeight );
		r_center = MR.SR( 0.34f, 1f - ControlsHeight, 0.32f, ControlsHeight );
		r_right = MR.SR( 0.68f, 1f - ControlsHeight, 0.32f, ControlsHeight );
		// Anchored to the right edge. It sits one strip height above the bottom strip: top at 0.64
		// of the height, 0.144 tall.
		r_fire = MR.SRR( 0.78f, 1f - ControlsHeight * 2f, 0.2f, ControlsHeight * 0.8f );
		// Everything above the bottom control strip.
		r_Radar = MR.SR( 0f, 0f, 1f, 1f - ControlsHeight );
		LandedIndicator.r_Landed = MR.SR( 0.3f, 0.06f, 0.4f, 0.05f );
	}

	void Update()
	{
		Vector2 p = Input.mousePosition;
		// Input.mousePosition counts y from the bottom, while GUI rects count it from the top.
		p.y = Screen.height - p.y;
		bool held = Input.GetMouseButton( 0 );
		bool bombs = STATE.combatControlType == CombatControlType.BOMBS;
		// A held press anywhere above the controls looks away, except a press on the fire button
		// when bombs are active.
		LookAway.IsLookingAway = Input.GetKey( KeyCode.L ) || (held && r_Radar.Contains( p ) && !(bombs && r_fire.Contains( p )));

		if( STATE.impulse1ControlType == Impulse1ControlType.DUAL_BUTTONS )
		{
			// The up arrow or the centre button fires both engines.
			bool both = Input.GetKey( KeyCode.UpArrow ) || (held && SETTINGS.EnableCenterButton && r_center.Contains( p ));
			bool left = both || Input.GetKey( KeyCode.LeftArrow ) || (held && r_left.Contains( p ));
			bool right = both || Input.GetKey( KeyCode.RightArrow ) || (held && r_right.Contains( p ));
			// The options show this setting's true as "SWAP BUTTONS: NO".
			if( !SETTINGS.SwapControlsDualButtons )
			{
				// With the setting false, the left-side button or arrow drives the right engine
				// and the right-side one drives the left engine.
				bool t = left;
				left = right;
				right = t;
			}
			LeftEngine = left ? 1 : 0;
			RightEngine = right ? 1 : 0;
		}
		if( STATE.impulse1ControlType == Impulse1ControlType.BOTTOM_SLIDER )
		{
			Rect slider = SliderRect();
			// Keyboard values come first; a press on the slider overrides them.
			Power = Input.GetKey( KeyCode.UpArrow ) ? 1 : 0;
			Steer = (Input.GetKey( KeyCode.RightArrow ) ? 1 : 0) - (Input.GetKey( KeyCode.LeftArrow ) ? 1 : 0);
			if( held && slider.Contains( p ) )
			{
				// Zero at the slider's bottom edge and 1 at its top. On a 100-pixel slider, a
				// press 25 pixels above the bottom gives 0.25.
				Power = (slider.yMax - p.y) / slider.height;
				// Zero at the centre, -1 at the left edge and 1 at the right edge.
				Steer = (p.x - slider.center.x) / (slider.width / 2);
				if( SETTINGS.SwapControlsBottomSlider )
				{
					Steer = -Steer;
				}
			}
		}
		// Only a new key or button press counts, not a hold, and no fire is taken while time is
		// paused.
		if( bombs && Time.timeScale > 0
		&&  (Input.GetKeyDown( KeyCode.Space ) || (Input.GetMouseButtonDown( 0 ) && r_fire.Contains( p ))) )
		{
			CommandFire = true;
		}
	}

	/// <summary>
	/// The full-width bottom strip, the same band the three engine buttons share.
	/// </summary>
	Rect SliderRect()
	{
		return MR.SR( 0f, 1f - ControlsHeight, 1f, ControlsHeight );
	}

	void OnGUI()
	{
		if( STATE.impulse1ControlType == Impulse1ControlType.DUAL_BUTTONS )
		{
			GUI.color = LeftEngine > 0 ? Color.yellow : Color.white;
			GUI.DrawTexture( r_left, LAZY.t2d_straight_arrow );
			GUI.color = RightEngine > 0 ? Color.yellow : Color.white;
			GUI.DrawTexture( r_right, LAZY.t2d_straight_arrow );
			if( SETTINGS.EnableCenterButton )
			{
				GUI.color = LeftEngine > 0 && RightEngine > 0 ? Color.yellow : Color.white;
				GUI.DrawTexture( r_center, LAZY.t2d_button );
			}
		}
		if( STATE.impulse1ControlType == Impulse1ControlType.BOTTOM_SLIDER )
		{
			Rect slider = SliderRect();
			GUI.DrawTexture( slider, LAZY.t2d_slider );
			Rect bar = slider;
			// The bar rises from the slider's bottom by Power of its height; it is 5% of the
			// slider's width and centred at the Steer position.
			bar.height *= Power;
			bar.y = slider.yMax - bar.height;
			bar.width *= 0.05f;
			bar.x = slider.center.x + Steer * slider.width / 2 - bar.width / 2;
			GUI.DrawTexture( bar, LAZY.t2d_powerbar );
		}
		if( STATE.combatControlType == CombatControlType.BOMBS )
		{
			GUI.color = Color.white;
			GUI.DrawTexture( r_fire, LAZY.t2d_combat_bomb );
		}
	}
}
