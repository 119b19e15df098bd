using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A message that slides in from the right, holds, slides out to the left and destroys itself.
/// Messages outlive scene loads until Reset.
/// </summary>
public class SlidingMessage : MonoBehaviour
{
	const float SlideTime = 0.4f;

	static List<SlidingMessage> live = new List<SlidingMessage>();

	string text;
	Color color;
	float dwellTime = 2f;
	float y;
	float age;

	public static SlidingMessage Create( string text, Color color )
	{
		GameObject go = new GameObject( "SlidingMessage" );
		DontDestroyOnLoad( go );
		SlidingMessage sm = go.AddComponent<SlidingMessage>();
		sm.text = text;
		sm.color = color;
		sm.y = Screen.height * 0.3f;
		live.Add( sm );
		return sm;
	}

	public static SlidingMessage Create( string text )
	{
		return Create( text, Color.white );
	}

	public static SlidingMessage CreateInfo( string text )
	{
		return Create( text, Color.yellow );
	}

	public static void Reset()
	{
		foreach( SlidingMessage sm in live )
		{
			if( sm != null )
			{
				Destroy( sm.gameObject );
			}
		}
		live.Clear();
	}

	public void SetDwellTime( float seconds )
	{
		dwellTime = seconds;
	}

	/// <summary>
	/// Screen y of the message's centre line.
	/// </summary>
	public void SetYPosition( float y )
	{
		this.y = y;
	}

	void Update()
	{
		age += Time.unscaledDeltaTime;
		if( age > SlideTime * 2 + dwellTime )
		{
			live.Remove( this );
			Destroy( gameObject );
		}
	}

	void OnGUI()
	{
		float x = 0;
		if( age < SlideTime )
		{
			x = Screen.width * (1f - age / SlideTime);
		}
		else if( age > SlideTime + dwellTime )
		{
			x = -Screen.width * (age - SlideTime - dwellTime) / SlideTime;
		}
		float h = Screen.height * 0.1f;
		GUI.color = color;
		GUI.Label( new Rect( x, y - h / 2, Screen.width, h ), text, OurStyles.LABELCJ( 14 ) );
	}
}
