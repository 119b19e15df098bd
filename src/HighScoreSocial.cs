/*
 * Signs the local user in to the platform's social service. On success it reports the
 * authorization, and the second method also opens the leaderboard view; a failed sign-in does
 * nothing.
 */
using UnityEngine;

/// <summary>
/// Sign-in for the online leaderboards.
/// </summary>
public static class HighScoreSocial
{
	public static void AuthenticateOnly()
	{
		Social.localUser.Authenticate( (bool success) =>
		{
			if( success )
			{
				AppEventHelper.GameCenterAuthorized();
			}
		} );
	}

	public static void AuthenticateAndShowLeaderboardUI( string keyPrefix )
	{
		Social.localUser.Authenticate( (bool success) =>
		{
			if( success )
			{
				AppEventHelper.GameCenterAuthorized();
				Social.ShowLeaderboardUI();
			}
		} );
	}
}
