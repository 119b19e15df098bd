/*
 * Plays Employee Rescue through its scenes: the difficulty menu, both tutorials, a full casual
 * mission from lift-off to the home pad, damage and death, pausing, the ship and level chosen by
 * settings, and the mission-complete screens. Most tests start at CASUAL through the Casual setup.
 * LandAt and Hit move the ship directly and then wait, so the physics and the game's reactions run
 * as they do in play.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Employee Rescue: the difficulty menu, the tutorial, a mission and its end, as the player plays them.
/// </summary>
public class EmployeeRescueTests
{
	/// <summary>
	/// This is passed as a setup lambda so that the difficulty is set before the scene's first
	/// frame.
	/// </summary>
	static void Casual() => SETTINGS.Impulse1Difficulty = Impulse1DifficultyType.CASUAL;

	/// <summary>Puts the ship just above the middle of a pad spanning the given x range.</summary>
	static void LandAt(float left, float right, float groundY)
	{
		// The ship starts 1.5 units above the given ground with its velocity cleared, so no
		// leftover motion carries it off the pad during the one-second wait.
		STATE.goPlayer.transform.position = new Vector3((left + right) / 2, groundY + 1.5f, 0);
		STATE.goPlayer.GetComponent<Rigidbody>().velocity = Vector3.zero;
		World.Wait(1);
	}

	[Fact]
	public void DifficultyMenuStartsCasualAtOnceThenOffersTheUnlockedGrid()
	{
		// With default unlocks, the menu does not stay: it opens the tutorial at CASUAL. The later
		// starts unlock a single-engine difficulty, and the menu then stays.
		World.Start("impulse1_gamemenu");
		Assert.Equal("impulse1_tutorial", World.Scene);
		Assert.Equal(Impulse1DifficultyType.CASUAL, SETTINGS.Impulse1Difficulty);

		World.Start("impulse1_gamemenu", 1920, 1080, "pc", () =>
		{
			SETTINGS.AvailableDoubleEngineDifficulties = 2;
			SETTINGS.AvailableSingleEngineDifficulties = 1;
			Statistics.IncImpulse1PlayCount(2, Impulse1DifficultyType.NORMAL);
		});
		// The recorded completion shows as "Completed: 1". Exactly two locked icons are drawn for
		// these unlock counts.
		Assert.True(World.Shows("Completed: 1"));
		Assert.Equal(2, PlayerLoop.Drawn.Count(d => d.Text == "Textures/uibuttons/20150630_locked_diagonal"));
		// EXPERT is locked, so clicking it only plays a tink and the menu stays open.
		World.Click("EXPERT");
		Assert.Contains("Sounds/tink_230hz_77ms volume 1", PlayerLoop.Sounds());
		Assert.Equal("impulse1_gamemenu", World.Scene);
		// After the click the augment is off, and B turns it back on.
		World.Click("Stability\nAugment");
		Assert.False(SETTINGS.MikeBrakeEnabled);
		PlayerLoop.Key(KeyCode.B);
		Assert.True(SETTINGS.MikeBrakeEnabled);
		// With the augment left on, after six seconds the menu shows a hint to turn it off.
		World.Wait(6);
		Assert.True(World.ShowsPart("turn off\nthe stability augmentation"));
		// DownArrow ends on NORMAL, and a second press does not move past it.
		PlayerLoop.Key(KeyCode.DownArrow);
		Assert.Equal(Impulse1DifficultyType.NORMAL, SETTINGS.Impulse1Difficulty);
		PlayerLoop.Key(KeyCode.DownArrow);
		Assert.Equal(Impulse1DifficultyType.NORMAL, SETTINGS.Impulse1Difficulty);
		PlayerLoop.Key(KeyCode.Return);
		World.Wait(0.2f);
		Assert.Equal("impulse1_playing", World.Scene);

		// Escape leaves the menu for the main menu.
		World.Start("impulse1_gamemenu", setup: () => SETTINGS.AvailableSingleEngineDifficulties = 1);
		PlayerLoop.Key(KeyCode.Escape);
		Assert.Equal("mainmenu", World.Scene);
	}

	[Fact]
	public void TutorialStepsOnNextRepeatsAndGoesToPlay()
	{
		World.Start("impulse1_tutorial", setup: Casual);
		// The first step shows after 1.2 s. Each NEXT then needs about two seconds before its text
		// appears.
		World.Wait(1.2f);
		Assert.True(World.Shows("Place thumbs over outer buttons"));
		string[] steps = { "Use thumbs separately to turn", "Use thumbs together to go straight", "Or press center button to go straight.\nCenter button is the same as both.", "That's it! Go fly now!" };
		foreach (string step in steps)
		{
			World.Click("NEXT");
			World.Wait(2.1f);
			Assert.True(World.Shows(step));
		}
		// REPEAT goes back to the first step.
		World.Click("REPEAT");
		World.Wait(1.2f);
		Assert.True(World.Shows("Place thumbs over outer buttons"));
		// SKIP shows "Loading..." first, and play begins within 0.1 s.
		World.Click("SKIP");
		Assert.True(World.Shows("Loading..."));
		World.Wait(0.1f);
		Assert.Equal("impulse1_playing", World.Scene);

		// With one engine, the tutorial opens with its own first step and slider texture. Four
		// NEXTs, 1.1 s apart, reach the final step.
		World.Start("impulse1_tutorial", setup: () => { Casual(); SETTINGS.Select1Engine(); });
		World.Wait(1.2f);
		Assert.True(World.Shows("Use One Finger\nFor One Engine"));
		Assert.True(World.Shows("Textures/uibuttons/makeslidestrip_gray_gradient"));
		for (int i = 0; i < 4; i++)
		{
			World.Click("NEXT");
			World.Wait(1.1f);
		}
		Assert.True(World.Shows("That's it! Go fly now!"));
		World.Click("PLAY!");
		World.Wait(0.1f);
		Assert.Equal("impulse1_playing", World.Scene);
	}

	[Fact]
	public void TutorialIsSkippedAboveCasual()
	{
		// Without the CASUAL setup, the tutorial hands over to play within 0.1 s.
		World.Start("impulse1_tutorial");
		World.Wait(0.1f);
		Assert.Equal("impulse1_playing", World.Scene);
	}

	[Fact]
	public void AMissionRescuesTheEmployeesAndEndsOnTheHomePad()
	{
		World.Start("impulse1_playing", setup: Casual);
		// The mission starts landed on the home pad with 0 of 1 employees rescued. No pick-up
		// voice is printed there, since the home pad has no rescuees.
		World.Wait(1);
		Assert.True(World.Shows("* LANDED *"));
		Assert.True(World.Shows("Employees:\n0 - 1"));
		Assert.True(STATE.YouAreLanded);
		Assert.DoesNotContain("sound once Voices/FEMALE/landed_ready_to_pick_up", World.Printed);
		float y = STATE.goPlayer.transform.position.y;
		// Sixty frames of UpArrow lift the ship more than two units, with the engine rumble
		// playing.
		PlayerLoop.Key(KeyCode.UpArrow, 60);
		Assert.False(STATE.YouAreLanded);
		Assert.True(STATE.goPlayer.transform.position.y > y + 2);
		Assert.Contains(PlayerLoop.Sounds(), s => s.StartsWith("Sounds/engine_rumble_2"));

		RescueeController rc = RescueeFactory.MasterRescueeList[0];
		// Landing at the centre of the rescuee's site prints the pick-up voice.
		LandAt(rc.xLeftLimit, rc.xRightLimit, rc.transform.position.y);
		Assert.True(STATE.YouAreLanded);
		Assert.Contains("sound once Voices/FEMALE/landed_ready_to_pick_up", World.Printed);
		// The rescuee object must be destroyed within 360 frames; rc reads false once it is.
		for (int i = 0; i < 360 && rc; i++) PlayerLoop.Frame();
		Assert.False(rc);
		World.Wait(0.5f);
		// Next come a sliding message and "RETURN TO BASE", and the emptied site's landable block
		// turns gray.
		Assert.NotNull(Object.FindObjectOfType<SlidingMessage>());
		Assert.True(World.Appears("RETURN\nTO BASE", 1));
		World.Wait(1);
		Transform block = STATE.goLevel.transform.Find("Fixed").Cast<Transform>()
			.First(t => t.gameObject.tag == "landable" && t.position.x > rc.xLeftLimit && t.position.x < rc.xRightLimit);
		Assert.Equal(Color.gray, block.GetChild(0).GetComponent<Renderer>().material.color);

		// The ship is placed 51.5 units above its current height, over the centre of the home pad.
		// The waits that follow give it time to come down and land.
		LandAt(STATE.SpaceTaxiHomeLeftX, STATE.SpaceTaxiHomeRightX, STATE.goPlayer.transform.position.y + 50);
		World.Wait(4);
		// Completing CASUAL with two engines unlocks double-engine NORMAL, and it is recorded in
		// Statistics and as an appevent.
		Assert.Equal("impulse1_missioncomplete", World.Scene);
		Assert.True(World.Appears("Unlocked: Double Engine NORMAL!", 5));
		Assert.Equal(1, Statistics.MissionsCompleted);
		Assert.Equal(1, Statistics.GetImpulse1PlayCount(2, Impulse1DifficultyType.CASUAL));
		Assert.Equal(2, SETTINGS.AvailableDoubleEngineDifficulties);
		Assert.Contains(World.Printed, p => p.Contains("appevent=EmployeeRescueMissionCompleted/en:2/di:CASUAL"));
	}

	/// <summary>Flies the hull sideways into a block at that speed.</summary>
	static void Hit(float speed)
	{
		// The ship is lifted 20 units clear of the ground, and a cube is placed 1.5 units to its
		// right and half a unit up. The sideways speed drives the hull into the cube within 0.2 s.
		Vector3 p = STATE.goPlayer.transform.position + Vector3.up * 20;
		STATE.goPlayer.transform.position = p;
		GameObject.CreatePrimitive(PrimitiveType.Cube).transform.position = p + new Vector3(1.5f, 0.5f, 0);
		STATE.goPlayer.GetComponent<Rigidbody>().velocity = new Vector3(speed, 0, 0);
		World.Wait(0.2f);
	}

	[Fact]
	public void AHardContactDamagesTheShipAndAFatalOneEndsTheMission()
	{
		World.Start("impulse1_playing", setup: () => { Casual(); SETTINGS.AvailableSingleEngineDifficulties = 1; });
		// A hit at speed 4 counts one impact, raises the warning and shows particles and the
		// alert. Tab clears the warning and leaves a damage jet.
		Hit(4);
		Assert.Equal(1, STATE.ImpactCounter);
		Assert.True(STATE.GetWicWarning());
		Assert.NotNull(STATE.goPlayer.GetComponentInChildren<ParticleSystem>());
		Assert.True(World.Appears("Damage Control Alert!", 1));
		PlayerLoop.Key(KeyCode.Tab);
		Assert.False(STATE.GetWicWarning());
		Assert.NotNull(STATE.goPlayer.GetComponentInChildren<DamageJetTTL>());

		// A hit at speed 15 is fatal. The ship is destroyed, the camera shakes and an exploding
		// replica takes its place. After 2.5 s the menu returns, with the failure counted and
		// logged with a score of 0.
		Hit(15);
		Assert.True(STATE.YouAreDead);
		Assert.True(CamFollow.ShakeTimer > 0);
		Assert.False(STATE.goPlayer);
		Assert.NotNull(Object.FindObjectOfType<ExplodingPlayerReplica>());
		World.Wait(2.5f);
		Assert.Equal("impulse1_gamemenu", World.Scene);
		Assert.Equal(1, Statistics.MissionsFailed);
		Assert.Equal(1, Statistics.TotalDeaths);
		Assert.Contains(World.Printed, p => p.Contains("appevent=EmployeeRescueMissionFailed/en:2/di:CASUAL/sc:0"));
	}

	[Fact]
	public void AWarningLeftTooLongExplodesTheShip()
	{
		World.Start("impulse1_playing", setup: Casual);
		Random.InitState(1);	// a seed whose one roll of the threshold is above 31 s
		STATE.SetWicWarning(true);
		// The timer is set to 30 s and runs one more second, to 31 s, which is still under this
		// seed's threshold. Jumping it to 100 s passes the threshold, and the ship explodes.
		STATE.WarningTimerTime = 30;
		World.Wait(1);
		Assert.False(STATE.YouAreDead);
		STATE.WarningTimerTime = 100;
		World.Wait(0.1f);
		Assert.True(STATE.YouAreDead);
	}

	[Fact]
	public void PauseOffersResumeSoundAndQuit()
	{
		World.Start("impulse1_playing", setup: Casual);
		// Pausing sets the time scale to 0, and resuming sets it back to 1. Quitting from a second
		// pause, opened with the pause icon, also leaves it at 1 when the main menu opens.
		PlayerLoop.Key(KeyCode.Escape);
		Assert.Equal(0, Time.timeScale);
		Assert.True(World.Shows("SWAP BUTTONS: NO"));
		World.Click("RESUME GAME");
		Assert.Equal(1, Time.timeScale);
		World.Click("Textures/uibuttons/20140317_pause_icon");
		World.Click("QUIT\nGAME");
		Assert.Equal("mainmenu", World.Scene);
		Assert.Equal(1, Time.timeScale);
	}

	/// <summary>
	/// DeltaAngle maps the z angle into the range -180 to 180, so a rotation of 350 degrees reads
	/// as a tilt of 10.
	/// </summary>
	static float Tilt(GameObject go) => Mathf.Abs(Mathf.DeltaAngle(0, go.transform.rotation.eulerAngles.z));

	[Fact]
	public void PlayBuildsTheChosenShipLevelAndCamera()
	{
		World.Start("impulse1_playing", setup: () =>
		{
			Casual();
			SETTINGS.Select1Engine();
			SETTINGS.MikeBrakeEnabled = false;
			SETTINGS.EnableRibbonGround = true;
			Statistics.IncImpulse1PlayCount(2, Impulse1DifficultyType.EXPERT);
			SETTINGS.EnableCameraAnchor = false;
		});
		// The two levels are told apart by the name their creating method gives the level's root
		// object.
		Assert.Equal("LevelMakerRibbonOfGround.Create()", STATE.goLevel.name);
		Assert.Null(STATE.goPlayer.GetComponent<MikeBrake>());
		Assert.True(World.Shows("Textures/uibuttons/attitude_indicator"));
		World.Wait(1);
		// Holding a tap near the right end of the bottom slider for 30 frames lifts the ship off
		// and tilts it by more than a degree. With the camera anchor off, the camera tilts as well
		// within half a second.
		Rect slider = MR.SR(0, 0.82f, 1, 0.18f);
		PlayerLoop.Tap(slider.xMax - 10, slider.y + 5, 30);
		Assert.False(STATE.YouAreLanded);
		Assert.True(Tilt(STATE.goPlayer) > 1);
		World.Wait(0.5f);
		Assert.True(Tilt(Camera.main.gameObject) > 1);

		World.Start("impulse1_playing", setup: Casual);
		Assert.Equal("LevelMakerSpaceTaxi.Create()", STATE.goLevel.name);
		Assert.NotNull(STATE.goPlayer.GetComponent<MikeBrake>());
		World.Wait(1);
		// With the anchor on, holding the left button tilts the ship while the camera stays level.
		Rect left = MR.SR(0, 0.82f, 0.32f, 0.18f);
		PlayerLoop.Tap(left.center.x, left.center.y, 30);
		Assert.True(Tilt(STATE.goPlayer) > 1);
		Assert.Equal(0, Tilt(Camera.main.gameObject));
	}

	[Fact]
	public void MissionCompleteShowsItsRowsInTurnAndLeadsOnward()
	{
		World.Start("ztestonly_missioncompleted", setup: Casual);
		// A tap on this test scene simulates a completed mission. The score rows are not shown
		// yet.
		Assert.True(World.Shows("Tap to complete a\nsimulated mission!"));
		PlayerLoop.Tap(360, 640);
		Assert.Equal("impulse1_missioncomplete", World.Scene);
		Assert.True(World.Shows("Mission Completed!"));
		Assert.False(World.Shows("Final Game Score:"));
		// After four seconds the score shows in N0 format, with group separators. "PERFECT!"
		// appears exactly when no impacts were counted.
		World.Wait(4);
		string score = STATE.ScoreFinal.ToString("N0");
		Assert.True(World.Shows(score));
		Assert.True(World.Shows("PERFECT!") == (STATE.ImpactCounter == 0));
		// In the high-score chart, the new score is the only drawn text matching it, and it is
		// drawn in the highlight colour (0.7, 1, 1).
		World.Click("HIGH\nSCORES");
		Assert.Equal("impulse1_highscores", World.Scene);
		World.Wait(1);
		Assert.Equal(new Color(0.7f, 1f, 1f), PlayerLoop.Drawn.Single(d => d.Text == score).Color);

		World.Start("ztestonly_missioncompleted", setup: Casual);
		// Return skips ahead. "KICK IT UP A NOTCH!" then starts play one difficulty up, from
		// CASUAL to NORMAL.
		PlayerLoop.Key(KeyCode.Return);
		World.Wait(4);
		World.Click("KICK IT UP\nA NOTCH!");
		World.Wait(0.1f);
		Assert.Equal("impulse1_playing", World.Scene);
		Assert.Equal(Impulse1DifficultyType.NORMAL, SETTINGS.Impulse1Difficulty);
	}

	[Fact]
	public void RibbonGroundTestSceneRebuildsTheLevelOnAClick()
	{
		World.Start("ztestonly_ribbonground");
		GameObject first = STATE.goLevel;
		Assert.Equal("LevelMakerRibbonOfGround.Create()", first.name);
		// A tap rebuilds the level: the old root object is destroyed and STATE.goLevel holds a new
		// one.
		PlayerLoop.Tap(100, 100);
		Assert.False(first);
		Assert.NotNull(STATE.goLevel);
	}
}
