/*
 * Checks Employee Rescue rules on STATE, SETTINGS and the factories, after World.Fresh or a
 * started mission. It covers how many landing sites and rescuees each difficulty makes, when
 * rescuees start running, how the final score is built and entered in the chart, which difficulty
 * a completion unlocks, and that the damage warning raises its alert only when it turns on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules Employee Rescue rests on: level generation, scoring, unlocking, warning and explosion.
/// </summary>
public class EmployeeRescueRulesTests
{
	/// <summary>
	/// Each row gives a difficulty, its number of landing sites and the number of rescuees on each
	/// site that is not home. CASUAL, for example, has 2 sites, so one site holds 1 rescuee.
	/// </summary>
	[Theory]
	[InlineData(Impulse1DifficultyType.CASUAL, 2, 1)]
	[InlineData(Impulse1DifficultyType.NORMAL, 3, 4)]
	[InlineData(Impulse1DifficultyType.INSANE, 4, 4)]
	public void LevelHasItsSitesAHomePadAndRescueesOnTheOthers(Impulse1DifficultyType difficulty, int sites, int perSite)
	{
		World.Fresh();
		SETTINGS.Impulse1Difficulty = difficulty;
		GameObject level = LevelMakerSpaceTaxi.Create();
		Assert.Equal(sites, STATE.numLandingSites);
		// The home site carries no rescuees, so NORMAL gives (3 - 1) * 4 = 8.
		Assert.Equal((sites - 1) * perSite, RescueeFactory.MasterRescueeList.Count);
		// The home pad spans five site widths, to three decimal places.
		Assert.Equal(5f * STATE.landingSiteWidth, STATE.SpaceTaxiHomeRightX - STATE.SpaceTaxiHomeLeftX, 3);
		// No rescuee uses the home pad's left edge as its limit, and each of the other sites
		// supplies its own distinct left limit.
		Assert.DoesNotContain(RescueeFactory.MasterRescueeList, r => r.xLeftLimit == STATE.SpaceTaxiHomeLeftX);
		Assert.Equal(sites - 1, RescueeFactory.MasterRescueeList.Select(r => r.xLeftLimit).Distinct().Count());
		Transform start = level.transform.Find("Starts").GetChild(0);
		// The ship starts on the home pad.
		Assert.InRange(start.position.x, STATE.SpaceTaxiHomeLeftX, STATE.SpaceTaxiHomeRightX);
	}

	[Fact]
	public void RescueesRunOnlyAfterASecondLandedWithinTheirSite()
	{
		World.Start("impulse1_playing", setup: () => SETTINGS.Impulse1Difficulty = Impulse1DifficultyType.CASUAL);
		RescueeController rc = RescueeFactory.MasterRescueeList[0];
		// The ship is put 1.6 units in from the site's left edge and one unit above the rescuee,
		// so it comes down inside that site.
		STATE.goPlayer.transform.position = new Vector3(rc.xLeftLimit + 1.6f, rc.transform.position.y + 1, 0);
		World.Wait(0.6f);
		Assert.True(STATE.YouAreLanded);
		// At 0.6 s the ship has landed but the speed parameter is not yet 2. One second later it
		// is, so rescuees wait about a second before running.
		Assert.NotEqual(2, rc.GetComponent<Animator>().GetFloat(RescueeController.s_speed));
		World.Wait(1);
		Assert.Equal(2, rc.GetComponent<Animator>().GetFloat(RescueeController.s_speed));
	}

	[Fact]
	public void FinalScoreAddsBonusesLessPenaltiesAndEntersTheChart()
	{
		World.Fresh();
		SETTINGS.Select1Engine();
		SETTINGS.Impulse1Difficulty = Impulse1DifficultyType.EXPERT;
		SETTINGS.MikeBrakeEnabled = false;
		Statistics.IncImpulse1PlayCount(2, Impulse1DifficultyType.EXPERT);
		SETTINGS.EnableCameraAnchor = false;
		// With these settings and a 40 s mission, the base is 48000 and two impacts cost 1000,
		// leaving 47000. The bonuses of 5000 and 10000 bring the final score to 62000.
		STATE.MissionElapsedTime = 40;
		STATE.ImpactCounter = 2;
		STATE.CalculateFinalScore();
		Assert.Equal(48000, STATE.ScoreBasePoints);
		Assert.Equal(1000, STATE.ScoreImpactPenalty);
		Assert.Equal(47000 + 5000 + 10000, STATE.ScoreFinal);
		// The score enters the high-score chart at the top, and the chart records a one-engine
		// game.
		Assert.Equal(STATE.ScoreFinal, STATE.hslc1.GetScore(0));
		Assert.Equal(1, STATE.LastHighScoreEngineCount);

		SETTINGS.MikeBrakeEnabled = true;
		SETTINGS.EnableCameraAnchor = true;
		// A 1000 s mission gives a base of only 12000, and with 30 impacts the test expects a
		// final score of 0.
		STATE.MissionElapsedTime = 1000;
		STATE.ImpactCounter = 30;
		STATE.CalculateFinalScore();
		Assert.Equal(12000, STATE.ScoreBasePoints);
		Assert.Equal(0, STATE.ScoreFinal);
	}

	[Fact]
	public void CompletingTheTopUnlockedDifficultyUnlocksTheNextWithItsMessage()
	{
		World.Fresh();
		SETTINGS.Impulse1Difficulty = Impulse1DifficultyType.CASUAL;
		// Completing CASUAL with two engines raises the double-engine count to 2 and sets the
		// message. Doing it again changes neither.
		SETTINGS.UnlockAppropriateNextDifficulty();
		Assert.Equal(2, SETTINGS.AvailableDoubleEngineDifficulties);
		Assert.Equal("Unlocked: Double Engine NORMAL!", STATE.UnlockMessage);
		STATE.UnlockMessage = null;
		SETTINGS.UnlockAppropriateNextDifficulty();
		Assert.Equal(2, SETTINGS.AvailableDoubleEngineDifficulties);
		Assert.Null(STATE.UnlockMessage);

		// Completing NORMAL unlocks the first single-engine difficulty.
		SETTINGS.Impulse1Difficulty = Impulse1DifficultyType.NORMAL;
		SETTINGS.UnlockAppropriateNextDifficulty();
		Assert.Equal(1, SETTINGS.AvailableSingleEngineDifficulties);

		// With all four double-engine difficulties already available, completing INSANE has
		// nothing to unlock and sets no message.
		SETTINGS.AvailableDoubleEngineDifficulties = 4;
		SETTINGS.Impulse1Difficulty = Impulse1DifficultyType.INSANE;
		STATE.UnlockMessage = null;
		SETTINGS.UnlockAppropriateNextDifficulty();
		Assert.Null(STATE.UnlockMessage);
	}

	[Fact]
	public void TheWarningRaisesItsAlertOnlyOnAChange()
	{
		World.Start("impulse1_playing", setup: () => SETTINGS.Impulse1Difficulty = Impulse1DifficultyType.CASUAL);
		// Setting the warning on twice in a row must draw the alert only once, while the beep
		// keeps looping.
		STATE.SetWicWarning(true);
		World.Wait(0.2f);
		STATE.SetWicWarning(true);
		World.Wait(0.8f);
		Assert.Equal(1, PlayerLoop.Drawn.Count(d => d.Text == "Damage Control Alert!"));
		Assert.Contains("Sounds/warning_beep1_20db_lower volume 1 looping", PlayerLoop.Sounds());
	}
}
