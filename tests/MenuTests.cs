/*
 * Drives the launch, the intro and each menu screen as a player would, through World. Each
 * World.Start wipes PlayerPrefs and resets the player loop, so every case begins from default
 * settings and progress unless its setup delegate writes some before the scene loads. Input is key
 * presses, taps at pixel positions and clicks on drawn text. Results are read from the loaded
 * scene name, the drawn items, the printed log and the sounds. Time passes only as frames, 60 to
 * each second waited.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The launch, the intro and the menus, driven as the player drives them.
/// </summary>
public class MenuTests
{
	[Fact]
	public void LaunchPassesTheAdSceneOnAPhoneAndSkipsItOnALandscapeScreen()
	{
		// The setup stores a failure counter before the scene loads. On the default 720 by 1280
		// portrait screen, the launch passes the ad step and logs its counters before it reaches
		// the intro.
		World.Start("zeroscene", setup: () => PlayerPrefs.SetInt("OnFailedToReceiveAd", 6));
		Assert.Equal("impulse1_introduction", World.Scene);
		Assert.Contains(World.Printed, p => p.Contains("appevent=AppLaunched/pass:0/fail:0/crit:0/comb:0"));
		Assert.Contains("Social: sign-in refused", World.Printed);
		Assert.Contains(World.Printed, p => p.Contains("appevent=AdmobStats/recd:0/fail:3"));

		// A 1920 by 1080 screen is landscape, where the ad counters are frozen. The launch reaches
		// the same intro with no ad statistics in the log.
		World.Start("zeroscene", 1920, 1080);
		Assert.Equal("impulse1_introduction", World.Scene);
		Assert.DoesNotContain(World.Printed, p => p.Contains("AdmobStats"));
	}

	[Fact]
	public void IntroTypesTheStoryThenGoesToTheMainMenuOnAPressOrAfterFifteenSeconds()
	{
		World.Start("impulse1_introduction");
		World.Wait(1);
		Assert.True(World.ShowsPart("STATUS REPORT"));
		Assert.False(World.ShowsPart("GOOD LUCK EVERYBODY!"));
		PlayerLoop.Key(KeyCode.Return);
		Assert.True(World.ShowsPart("GOOD LUCK EVERYBODY!"));
		PlayerLoop.Tap(100, 100);
		Assert.Equal("mainmenu", World.Scene);

		World.Start("impulse1_introduction");
		PlayerLoop.Key(KeyCode.Space);
		// Wait cuts seconds to whole frames. 14.8 s is 888 frames, and with the two frames Start
		// runs that makes about 14.83 s, still inside the limit. The next 18 frames pass it.
		World.Wait(14.8f);
		Assert.Equal("impulse1_introduction", World.Scene);
		World.Wait(0.3f);
		Assert.Equal("mainmenu", World.Scene);

		World.Start("impulse1_introduction");
		PlayerLoop.Key(KeyCode.Escape);
		Assert.Equal("quitapp", World.Scene);
	}

	[Fact]
	public void MainMenuOffersItsScreensAndKeepsExtraModesLockedUntilANormalGameIsDone()
	{
		// With no NORMAL play counted, Extra Play Modes shows the lock message and stays on this
		// scene, and the message replaces the button label.
		World.Start("mainmenu", setup: () => SETTINGS.AvailableSingleEngineDifficulties = 1);
		Assert.Contains("Music/mainmenu volume 0.2 looping", PlayerLoop.Sounds());
		Assert.True(World.ShowsPart("\""));
		Assert.True(World.Shows("Textures/Statistics/synty_alive"));
		World.Wait(4);
		Assert.True(World.Shows("Textures/Statistics/synty_death"));
		World.Click("Extra Play Modes");
		Assert.True(World.ShowsPart("This mode is still locked!"));
		Assert.False(World.Shows("Extra Play Modes"));
		World.Click("Textures/uibuttons/twitter_256");
		Assert.Contains("OpenURL http://www.twitter.com/elrenex", World.Printed);
		World.Click("PLAY!");
		Assert.Equal("impulse1_gamemenu", World.Scene);

		// Counting a play with first argument 2 at NORMAL lifts the lock, so the same click now
		// loads the extra modes scene.
		World.Start("mainmenu", setup: () => Statistics.IncImpulse1PlayCount(2, Impulse1DifficultyType.NORMAL));
		World.Click("Extra Play Modes");
		Assert.Equal("extra_playmodes", World.Scene);

		World.Start("mainmenu");
		World.Click("OPTIONS");
		Assert.Equal("options", World.Scene);
	}

	[Fact]
	public void MainMenuOnALandscapePcTakesKeysAndShowsTheMobileUpsell()
	{
		World.Start("mainmenu", 1920, 1080, "pc");
		// With the pc configuration on a landscape screen, the store link is not opened at once.
		// It is printed only after a second of frames.
		World.Click("Textures/appstores/google-appstore-button");
		Assert.DoesNotContain(World.Printed, p => p.StartsWith("OpenURL"));
		World.Wait(1);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.fenvolix.impulse1", World.Printed);
		PlayerLoop.Key(KeyCode.E);
		Assert.Contains("Sounds/tink_230hz_77ms volume 0.04", PlayerLoop.Sounds());
		PlayerLoop.Key(KeyCode.H);
		Assert.Equal("impulse1_highscores", World.Scene);

		World.Start("mainmenu", 1920, 1080, "pc");
		PlayerLoop.Key(KeyCode.O);
		Assert.Equal("options", World.Scene);

		World.Start("mainmenu");
		Assert.False(World.ShowsPart("mobile phone too"));
	}

	[Fact]
	public void OptionsCycleTheSoundLevelsAndTheHiddenResetClearsEverySetting()
	{
		World.Start("options");
		World.Click("SFX");
		Assert.Equal(0, SETTINGS.SFXValue);
		Assert.True(World.Shows("Textures/uibuttons/20150708_speaker_0"));
		World.Click("BGM");
		Assert.Contains("Music/mainmenu volume 0.4 looping", PlayerLoop.Sounds());
		World.Click("SWAP BUTTONS: NO");
		Assert.False(SETTINGS.SwapControlsDualButtons);
		World.Click("CENTER BUTTON: ON");
		Assert.False(SETTINGS.EnableCenterButton);

		// SRS takes fractions of the whole screen. On 720 by 1280 the box spans x 504 to 712.8 and
		// y 12.8 to 166.4, so the taps land at (608.4, 89.6).
		Rect box = MR.SRS(0.7f, 0.01f, 0.29f, 0.12f);
		for (int i = 0; i < 16; i++) PlayerLoop.Tap(box.center.x, box.center.y);
		Assert.True(World.ShowsPart("KEEP TAPPING"));
		int taps = 16;
		while (!SETTINGS.EnableCenterButton && taps++ < 40) PlayerLoop.Tap(box.center.x, box.center.y);
		Assert.InRange(taps, 33, 35);
		Assert.Equal(3, SETTINGS.SFXValue);
		Assert.True(SETTINGS.SwapControlsDualButtons);

		World.Click("CREDITS");
		Assert.Equal("credits", World.Scene);
		World.Start("options");
		PlayerLoop.Key(KeyCode.Escape);
		Assert.Equal("mainmenu", World.Scene);
	}

	[Fact]
	public void CreditsShowTheBuildDateAndHideTheStatistics()
	{
		World.Start("credits", setup: () => Statistics.MissionsFailed = 4);
		Assert.True(World.Shows(BuildDate.s_BuildDate));
		// On 720 by 1280 this hidden spot covers x 504 to 720 and y 608 to 672, and the tap lands
		// on its centre, (612, 640).
		Rect hotspot = MR.SR(0.70f, 0.475f, 0.30f, 0.05f);
		PlayerLoop.Tap(hotspot.center.x, hotspot.center.y);
		Assert.Equal("statistics", World.Scene);
		Assert.True(World.ShowsPart("Missions failed: 4"));
		PlayerLoop.Key(KeyCode.Escape);
		Assert.Equal("credits", World.Scene);
		PlayerLoop.Key(KeyCode.Escape);
		Assert.Equal("options", World.Scene);
	}

	[Fact]
	public void QuitConfirmationReturnsOnNoAndEndsOnYes()
	{
		World.Start("quitapp");
		PlayerLoop.Key(KeyCode.N);
		Assert.Equal("mainmenu", World.Scene);
		World.Start("quitapp");
		World.Click("No!");
		Assert.Equal("mainmenu", World.Scene);
		Assert.False(PlayerLoop.QuitRequested);
		World.Start("quitapp");
		World.Click("Yes");
		Assert.True(PlayerLoop.QuitRequested);
	}

	[Fact]
	public void HighScoresListBothChartsAndAFiveSecondHoldErasesThem()
	{
		World.Start("impulse1_highscores", setup: () =>
		{
			STATE.hslc2.AddScore(1200);
			STATE.hslc2.AddScore(5000);
		});
		World.Wait(1);
		var scores = PlayerLoop.Drawn.Where(d => d.Text == "5,000" || d.Text == "1,200").ToList();
		Assert.Equal(new[] { "5,000", "1,200" }, scores.OrderBy(d => d.Rect.y).Select(d => d.Text));
		Assert.Single(PlayerLoop.Drawn, d => d.Text == "No high\nscores");
		// A 240-frame hold (four seconds) leaves the chart intact. A 310-frame hold (just over
		// five seconds) clears it, and then both charts show the empty text.
		World.Click("Hold here to\nerase ALL.", 240);
		Assert.Equal(1200, STATE.hslc2.GetScore(1));
		World.Click("Hold here to\nerase ALL.", 310);
		Assert.Equal(0, STATE.hslc2.GetScore(0));
		Assert.Equal(2, PlayerLoop.Drawn.Count(d => d.Text == "No high\nscores"));
		PlayerLoop.Key(KeyCode.Escape);
		Assert.Equal("mainmenu", World.Scene);
	}

	[Fact]
	public void ExtraPlayModesOpenCriticalMassAndKeepCombatLockedUntilTwentyPlays()
	{
		World.Start("extra_playmodes", setup: () => Statistics.MissionsCompleted = 19);
		World.Click("COMBAT MODE");
		Assert.True(World.ShowsPart("(19 of 20)"));
		World.Click("CRITICAL MASS");
		Assert.Equal("criticalmass_gamemenu", World.Scene);

		World.Start("extra_playmodes", setup: () => Statistics.IncCriticalMassTotalPlayCount());
		// Set after the scene loads, this joins the critical mass play from setup for a total of
		// 20. The total is read when the button is clicked.
		Statistics.MissionsCompleted = 19;
		World.Click("COMBAT MODE");
		Assert.Equal("combat_chooselevel", World.Scene);
	}

	[Fact]
	public void SettingsOutliveARestartOfThePlayer()
	{
		World.Start("options");
		World.Click("SFX");
		// Restart keeps PlayerPrefs and only drops cached copies, so the SFX level of 0 from the
		// click is reloaded and the muted speaker shows.
		World.Restart("options");
		Assert.True(World.Shows("Textures/uibuttons/20150708_speaker_0"));
	}
}
