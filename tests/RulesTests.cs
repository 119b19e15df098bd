/*
 * Checks the stored rules that the menus read, starting each case from World.Fresh with empty
 * PlayerPrefs. It covers how settings clamp or wrap, how screen shape and configuration freeze the
 * ad counters, which play counts unlock modes, how the score chart ranks and evicts entries, and
 * how layout rectangles scale.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the menus rest on: settings, unlocks, counters, charts and layout.
/// </summary>
public class RulesTests
{
	[Fact]
	public void SettingsClampOnReadAndWrapOrClampOnWrite()
	{
		World.Fresh();
		Assert.Equal(3, SETTINGS.SFXValue);
		// Raising the level past its top of 3 wraps it to 0, while the negative BGM write below is
		// clamped to 0.
		SETTINGS.SFXValue++;
		Assert.Equal(0, SETTINGS.SFXValue);
		Assert.False(SETTINGS.EnableSFX);
		SETTINGS.BGMValue = -2;
		Assert.Equal(0, SETTINGS.BGMValue);
		Assert.Equal(0f, SETTINGS.BGMVolume);
		// Out-of-range difficulty values clamp to the nearest end, INSANE above and CASUAL below.
		SETTINGS.Impulse1Difficulty = (Impulse1DifficultyType)7;
		Assert.Equal(Impulse1DifficultyType.INSANE, SETTINGS.Impulse1Difficulty);
		SETTINGS.Impulse1Difficulty = (Impulse1DifficultyType)(-1);
		Assert.Equal(Impulse1DifficultyType.CASUAL, SETTINGS.Impulse1Difficulty);
		Assert.Equal(0.1f, SETTINGS.EngineThrottleResponsiveness);
		SETTINGS.EngineThrottleResponsiveness = 3;
		Assert.Equal(1f, SETTINGS.EngineThrottleResponsiveness);
		Assert.True(SETTINGS.OnlyOnePossibility());
		// A stored 0 reads back as 1, the smallest count allowed.
		SETTINGS.AvailableDoubleEngineDifficulties = 0;
		Assert.Equal(1, SETTINGS.AvailableDoubleEngineDifficulties);
	}

	[Fact]
	public void AdCountersAreFrozenWithoutAdvertising()
	{
		World.Fresh();
		SETTINGS.OnReceiveAdLifetime = 4;
		Assert.Equal(4, SETTINGS.OnReceiveAdLifetime);
		World.Fresh(1920, 1080);
		// On a landscape screen, writes to the ad counters are ignored: the failure count reads 0
		// and the lifetime count reads 999999.
		SETTINGS.OnFailedToReceiveAd = 9;
		Assert.Equal(0, SETTINGS.OnFailedToReceiveAd);
		Assert.Equal(999999, SETTINGS.OnReceiveAdLifetime);
		World.Fresh(kurtconfig: "tv");
		Assert.False(SETTINGS.AdvertisingEnabled());
	}

	[Fact]
	public void ExtraModesUnlockOnANormalDoubleEngineWinOrTwentyPlays()
	{
		World.Fresh();
		// One NORMAL play with first argument 1 and a CASUAL one with 2 unlock nothing. Only 2 at
		// NORMAL does.
		Statistics.IncImpulse1PlayCount(1, Impulse1DifficultyType.NORMAL);
		Statistics.IncImpulse1PlayCount(2, Impulse1DifficultyType.CASUAL);
		Assert.False(ProductConfiguration.ExtraPlaymodesAreAvailable);
		Statistics.IncImpulse1PlayCount(2, Impulse1DifficultyType.NORMAL);
		Assert.True(ProductConfiguration.UnlockCriticalMass);
		Assert.True(ProductConfiguration.ExtraPlaymodesAreAvailable);

		World.Fresh();
		Statistics.MissionsFailed = 10;
		Statistics.MissionsCompleted = 7;
		Statistics.IncCriticalMassTotalPlayCount();
		Statistics.IncCombatModeTotalPlayCount();
		// The total is 10 failed plus 7 completed plus one critical mass play plus one combat
		// play, which gives 19, one short of the 20 combat needs.
		Assert.Equal(19, Statistics.GetTotalPlayCountAllModes());
		Assert.False(ProductConfiguration.UnlockCombatMode);
		Statistics.IncCombatModeTotalPlayCount();
		Assert.True(ProductConfiguration.UnlockCombatMode);
		Assert.True(ProductConfiguration.ExtraPlaymodesAreAvailable);
		Assert.Equal("20 of 20", ProductConfiguration.CombatModeUnlockProgress());
		Assert.Contains("Combat plays: 2", Statistics.GetPrintable());
	}

	[Fact]
	public void CameraSpinningAndTheSingleEngineDependOnProgressAndConfiguration()
	{
		World.Fresh();
		SETTINGS.EnableCameraAnchor = false;
		// The written false is not reported until an EXPERT play with first argument 2 is counted.
		Assert.True(SETTINGS.EnableCameraAnchor);
		Statistics.IncImpulse1PlayCount(2, Impulse1DifficultyType.EXPERT);
		Assert.False(SETTINGS.EnableCameraAnchor);
		Assert.True(ProductConfiguration.EnableSingleEngine);
		World.Fresh(kurtconfig: "pc");
		Assert.False(ProductConfiguration.EnableSingleEngine);
		Assert.True(ProductConfiguration.ShowMobileUpsell);
	}

	[Fact]
	public void HighScoreChartKeepsSixteenScoresInRankOrder()
	{
		World.Fresh();
		HighScoreLocalChart chart = STATE.hslc1;
		for (int i = 1; i <= 16; i++) chart.AddScore(i * 100);
		Assert.Equal(1600, chart.GetScore(0));
		Assert.Equal(100, chart.GetScore(15));
		Assert.Equal(-1, chart.AddScore(50));
		// 1550 ranks just under 1600 and returns rank 1. The full chart drops its lowest entry,
		// 100, so the last entry becomes 200.
		Assert.Equal(1, chart.AddScore(1550));
		Assert.Equal(1550, chart.GetScore(1));
		Assert.Equal(200, chart.GetScore(15));
		Assert.Equal(0, STATE.hslc2.GetScore(0));
		chart.ClearAll();
		Assert.Equal(0, chart.GetScore(0));
	}

	[Fact]
	public void LayoutIsTheWholePortraitScreenOrALeftColumnOnALandscapeOne()
	{
		World.Fresh(720, 1280);
		Assert.False(MR.LS);
		Rect r = MR.SR(0.5f, 0.25f, 0.5f, 0.5f);
		Assert.Equal(new Rect(360, 320, 360, 640), r);
		Assert.Equal(r, MR.SRR(0.5f, 0.25f, 0.5f, 0.5f));
		Assert.Equal(22, OurStyles.LABELCJ(10).fontSize);

		World.Fresh(1920, 1080);
		Assert.True(MR.LS);
		// On a landscape screen, the column width is the height times 9/16: 1080 × 0.5625 = 607.5.
		// SR scales x and width by it, so 0.5 gives 303.75. SRR places the column at the right
		// edge, at 1920 − 607.5.
		Assert.Equal(607.5f, MR.W);
		Assert.Equal(new Rect(0, 270, 303.75f, 540), MR.SR(0, 0.25f, 0.5f, 0.5f));
		Assert.Equal(1920 - 607.5f, MR.SRR(0, 0, 1, 1).x);
		Assert.Equal(new Rect(960, 0, 960, 1080), MR.SRS(0.5f, 0, 0.5f, 1));
		Assert.Equal(60, OurStyles.BUTTONBASE(10).fontSize);
	}
}
