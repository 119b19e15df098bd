/*
 * Keeps a single looping AudioSource that survives scene loads and plays one named track at a time
 * from Resources/Music. Every play call first applies the current volume. When music is disabled,
 * a play call stops everything instead.
 */
using UnityEngine;

/// <summary>
/// One looping music source kept across scenes. A track that is already playing is not restarted.
/// </summary>
public static class MUSIC
{
	static AudioSource source;
	static string track;

	static void Play( string name )
	{
		// Created on first use and kept across scenes.
		if( source == null )
		{
			GameObject go = new GameObject( "MUSIC" );
			Object.DontDestroyOnLoad( go );
			source = go.AddComponent<AudioSource>();
			source.loop = true;
		}
		// Applied on every call, so a volume change takes effect even when the track carries on.
		source.volume = SETTINGS.BGMVolume;
		if( !SETTINGS.EnableBGM )
		{
			StopAll();
			return;
		}
		// The same track already playing is left running.
		if( track == name && source.isPlaying )
		{
			return;
		}
		track = name;
		source.clip = Resources.Load<AudioClip>( "Music/" + name );
		source.Play();
	}

	public static void MainmenuPlay()
	{
		Play( "mainmenu" );
	}

	public static void MainmenuStop()
	{
		// Stops only when the main menu track is the current one.
		if( track == "mainmenu" )
		{
			StopAll();
		}
	}

	public static void PlayingPlay()
	{
		Play( "playing" );
	}

	public static void MissionCompletePlay()
	{
		Play( "missioncomplete" );
	}

	public static void StopAll()
	{
		if( source != null )
		{
			source.Stop();
		}
		track = null;
	}
}
