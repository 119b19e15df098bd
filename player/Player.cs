/*
 * Drives the game from standard input. It loads the first scene, runs five frames, then reads one
 * command per line until input ends, a quit command comes or the game asks to quit. Each command
 * that moves time is wrapped in Run. Run notes what is drawn and sounded, performs the action and
 * gives a freshly loaded scene extra frames. It then prints the scene name and the entries that
 * went away or appeared. The static scene field holds the last scene Run reported, so a change is
 * marked "(new)".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: starts the first scene, runs frames at 60 fps and takes typed commands.
/// After each command it prints the scene name and what was drawn or sounded that changed.
/// </summary>
public static class Player
{
	static string scene = "";

	public static int Main( string[] args )
	{
		string first = "zeroscene";
		// Any argument other than --screen WxH names the first scene, and a later one replaces an
		// earlier one. For example "--screen 320x480 menu" sets a 320 by 480 screen and starts
		// "menu".
		for( int i = 0; i < args.Length; i++ )
		{
			if( args[i] == "--screen" )
			{
				string[] wh = args[++i].Split( 'x' );
				PlayerLoop.SetScreen( int.Parse( wh[0] ), int.Parse( wh[1] ) );
			}
			else
			{
				first = args[i];
			}
		}
		PlayerLoop.LoadLevel( first );
		Run( () => PlayerLoop.Frames( 5 ) );
		string line;
		while( !PlayerLoop.QuitRequested && (line = Console.ReadLine()) != null )
		{
			// Splits at the first space only, so rest keeps any later spaces: "click Start Game"
			// gives the text "Start Game".
			string[] words = line.Trim().Split( ' ', 2 );
			string rest = words.Length > 1 ? words[1].Trim() : "";
			switch( words[0] )
			{
			case "": break;
			case "quit": return 0;
			case "show": Show(); break;
			case "wait": Run( () => PlayerLoop.Frames( Seconds( rest ) ) ); break;
			case "key": Run( () => Key( rest, 0 ) ); break;
			case "hold": Run( () => Key( rest.Split( ' ' )[0], Seconds( rest.Split( ' ' )[1] ) ) ); break;
			case "click": Run( () => Click( rest, 0 ) ); break;
			case "holdclick":
				// Cuts at the last space so the clicked text may itself hold spaces: "holdclick
				// Play Now 1.5" clicks "Play Now" for 90 frames.
				int cut = rest.LastIndexOf( ' ' );
				Run( () => Click( rest.Substring( 0, cut ), Seconds( rest.Substring( cut + 1 ) ) ) );
				break;
			case "tap":
			case "holdtap":
				string[] xy = rest.Split( ' ' );
				// Shared by tap and holdtap. A third number makes the press last that many
				// seconds; without it the press lasts zero frames.
				Run( () => PlayerLoop.Tap( Number( xy[0] ), Number( xy[1] ), xy.Length > 2 ? Seconds( xy[2] ) : 0 ) );
				break;
			default: Console.WriteLine( "? commands: key K, hold K SECONDS, click TEXT, holdclick TEXT SECONDS, tap X Y, holdtap X Y SECONDS, wait SECONDS, show, quit" ); break;
			}
		}
		if( PlayerLoop.QuitRequested )
		{
			Console.WriteLine( "The game quit." );
		}
		return 0;
	}

	static float Number( string s )
	{
		return float.Parse( s, CultureInfo.InvariantCulture );
	}

	/// <summary>
	/// Converts seconds to frames at 60 per second, rounded: "0.5" gives 30 and "0.01" gives 1.
	/// </summary>
	static int Seconds( string s )
	{
		return (int)Math.Round( Number( s ) * 60 );
	}

	static void Key( string name, int frames )
	{
		KeyCode key;
		// Enum.TryParse ignores case here and also accepts numeric strings, so a bare number is
		// refused rather than taken as a raw key value.
		if( Enum.TryParse( name, true, out key ) && !int.TryParse( name, out _ ) )
		{
			PlayerLoop.Key( key, frames );
		}
		else
		{
			Console.WriteLine( "? no key " + name );
		}
	}

	static void Click( string text, int frames )
	{
		if( !PlayerLoop.Click( text, frames ) )
		{
			Console.WriteLine( "? nothing shows \"" + text + "\"" );
		}
	}

	/// <summary>
	/// One line per drawn item, with newlines escaped so each stays on one line, followed by one
	/// line per sound.
	/// </summary>
	static List<string> Seen()
	{
		return PlayerLoop.Drawn.Select( d => d.Kind + " \"" + (d.Text ?? "").Replace( "\n", "\\n" ) + "\"" )
			.Concat( PlayerLoop.Sounds().Select( s => "sound " + s ) ).ToList();
	}

	static void Run( Action action )
	{
		List<string> before = Seen();
		string sceneBefore = scene;
		action();
		// A scene that has just loaded gets a frame, so that what it draws is shown.
		for( int i = 0; i < 5 && PlayerLoop.LoadedLevel != scene && !PlayerLoop.QuitRequested; i++ )
		{
			// The scene is recorded before the frame runs, so the loop stops unless that frame
			// loads yet another scene; at most five extra frames are given.
			scene = PlayerLoop.LoadedLevel;
			PlayerLoop.Frame();
		}
		scene = PlayerLoop.LoadedLevel;
		Console.WriteLine( "scene: " + scene + (scene == sceneBefore ? "" : " (new)") );
		List<string> after = Seen();
		foreach( string gone in Except( before, after ) )
		{
			Console.WriteLine( "  - " + gone );
		}
		foreach( string added in Except( after, before ) )
		{
			Console.WriteLine( "  + " + added );
		}
	}

	/// <summary>
	/// Multiset difference, where each entry of b cancels one equal entry of a. With a = [x, x, y]
	/// and b = [x, z] it yields x and y, so an item that loses one of two copies is still reported.
	/// </summary>
	static IEnumerable<string> Except( List<string> a, List<string> b )
	{
		List<string> rest = new List<string>( b );
		foreach( string s in a )
		{
			if( !rest.Remove( s ) )
			{
				yield return s;
			}
		}
	}

	static void Show()
	{
		Console.WriteLine( "scene: " + PlayerLoop.LoadedLevel );
		foreach( GUI.Drawn d in PlayerLoop.Drawn )
		{
			Console.WriteLine( "  " + d );
		}
		foreach( string s in PlayerLoop.Sounds() )
		{
			Console.WriteLine( "  sound   " + s );
		}
		if( Camera.main != null )
		{
			// DeltaAngle brings the 0 to 360 Euler angle into the range -180 to 180, so 350 prints
			// as -10.
			float roll = Mathf.DeltaAngle( 0, Camera.main.transform.rotation.eulerAngles.z );
			Console.WriteLine( string.Format( "  camera  at {0} rolled {1:0}", Camera.main.transform.position, roll ) );
		}
	}
}
