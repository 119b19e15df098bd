/*
 * Each frame until the mission ends, it checks for death first, then advances the shared mission
 * clock and voices each touchdown or liftoff made away from the home pad while rescuees remain.
 * The ended flag lets only one of the two end coroutines start. Each one records statistics and an
 * app event, plays a voice if a voice set exists, waits EndDelay seconds and then loads its scene.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs an Employee Rescue mission: the timer, the voices, and its end. It is complete when
/// everybody is aboard and the ship is landed on the home pad, and failed once the ship explodes.
/// </summary>
public class SpaceTaxiGameController : MonoBehaviour
{
	const float EndDelay = 2f;

	bool ended;
	/// <summary>
	/// Landed state seen in the previous frame; it starts false, so a ship already landed away from
	/// the home pad gets the ready-to-pick-up voice in its first frame.
	/// </summary>
	bool wasLanded;

	void Update()
	{
		if( ended )
		{
			return;
		}
		// Death is tested before the clock advances, so the elapsed time reported for a failure
		// stops at the last live frame.
		if( STATE.YouAreDead )
		{
			ended = true;
			StartCoroutine( MissionFailed() );
			return;
		}
		STATE.MissionElapsedTime += Time.deltaTime;

		if( STATE.YouAreLanded != wasLanded )
		{
			wasLanded = STATE.YouAreLanded;
			if( !RescueeFactory.EverybodyHasBeenRescued && STATE.AVS != null && !IsOverHomePad() )
			{
				AUDIO.PlayRandom( wasLanded ? STATE.AVS.LandedReadyToPickUp : STATE.AVS.LoadingInterrupted );
			}
		}

		if( RescueeFactory.EverybodyHasBeenRescued && STATE.YouAreLanded && IsOverHomePad() )
		{
			ended = true;
			StartCoroutine( MissionCompleted() );
		}
	}

	static bool IsOverHomePad()
	{
		float x = STATE.goPlayer.transform.position.x;
		return x >= STATE.SpaceTaxiHomeLeftX && x <= STATE.SpaceTaxiHomeRightX;
	}

	IEnumerator MissionCompleted()
	{
		int engines = SETTINGS.EngineCount;
		int aboard = RescueeFactory.StatisticsRescueesAboard;
		STATE.CalculateFinalScore();
		Statistics.IncImpulse1PlayCount( engines, SETTINGS.Impulse1Difficulty );
		Statistics.MissionsCompleted++;
		Statistics.TotalRescueesRescued += aboard;
		SETTINGS.UnlockAppropriateNextDifficulty();
		AppEventHelper.EmployeeRescueMissionCompleted( engines, STATE.ScoreFinal, STATE.MissionElapsedTime, aboard );
		if( STATE.AVS != null )
		{
			AUDIO.PlayRandom( STATE.AVS.MissionComplete );
		}
		SlidingMessage.Create( "Mission Complete!", Color.green );
		yield return new WaitForSeconds( EndDelay );
		Application.LoadLevel( "impulse1_missioncomplete" );
	}

	IEnumerator MissionFailed()
	{
		Statistics.MissionsFailed++;
		Statistics.TotalDeaths++;
		AppEventHelper.EmployeeRescueMissionFailed( SETTINGS.EngineCount, RescueeFactory.StatisticsRescueesAboard, STATE.MissionElapsedTime );
		if( STATE.AVS != null )
		{
			AUDIO.PlayRandom( STATE.AVS.MissionFailed );
		}
		yield return new WaitForSeconds( EndDelay );
		Application.LoadLevel( "impulse1_gamemenu" );
	}
}
