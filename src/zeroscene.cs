/*
 * Logs the launch, starts authentication, then loads the ad scene or the introduction.
 */
using UnityEngine;


public class zeroscene : MonoBehaviour
{
	void Start()
	{
		AppEventHelper.ApplicationLaunched();

		HighScoreSocial.AuthenticateOnly();

		if( SETTINGS.AdvertisingEnabled() )
		{
			Application.LoadLevel( "admobscene" );
		}
		else
		{
			Application.LoadLevel( "impulse1_introduction" );
		}
	}
}
