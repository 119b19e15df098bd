/*
 * Plays Critical Mass through its scenes as a user would, with clicks on drawn labels, taps, keys
 * and waits. PlayFromMenu clicks PLAY! twice: once in the menu to reach the chooser, and once in
 * the chooser to start the level at the preset cursor, with half a second after each click.
 * SkipTour then dismisses the opening tour. Some tests seed saved progress in the setup lambda, so
 * the chooser already treats a level as completed when the scene opens.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Critical Mass: the menu, the level chooser, playing the level kinds, results and progress.
/// </summary>
public class CriticalMassTests
{
	/// <summary>From the menu to playing the level at the cursor, past the tour.</summary>
	static void PlayFromMenu(int cursor)
	{
		// Setting the cursor first decides which level the second PLAY! starts.
		CMGlobals.LevelCursor = cursor;
		World.Click("PLAY!");
		World.Wait(0.5f);
		World.Click("PLAY!");
		World.Wait(0.5f);
	}

	static void SkipTour()
	{
		// The label must match the drawn text exactly, newline included. The 2.5 s wait that
		// follows passes before the test starts steering.
		World.Click("Okay, I get it...\nI want to play NOW!");
		World.Wait(2.5f);
	}

	[Fact]
	public void MenuStartsACampaignOrTheTutorialAndEscapesToExtraModes()
	{
		// A wave number left over from earlier play must go back to 0 when PLAY! starts a
		// campaign.
		World.Start("criticalmass_gamemenu", setup: () => CMGlobals.CampaignWaveNumber = 7);
		World.Click("PLAY!");
		Assert.Equal("criticalmass_chooselevel", World.Scene);
		Assert.Equal(0, CMGlobals.CampaignWaveNumber);
		World.Start("criticalmass_gamemenu");
		World.Click("TUTORIAL");
		Assert.Equal("criticalmass_tutorial", World.Scene);
		// The T shortcut is only tried on this 1920x1080 "pc" start.
		World.Start("criticalmass_gamemenu", 1920, 1080, "pc");
		PlayerLoop.Key(KeyCode.T);
		Assert.Equal("criticalmass_tutorial", World.Scene);
		World.Start("criticalmass_gamemenu");
		PlayerLoop.Key(KeyCode.Escape);
		Assert.Equal("extra_playmodes", World.Scene);
	}

	[Fact]
	public void ChooserPagesMovesTheCursorAndChoosesOnlyPlayableLevels()
	{
		World.Start("criticalmass_chooselevel");
		// The 0.3 s wait gives the chooser time to draw its first page.
		World.Wait(0.3f);
		Assert.True(World.Shows("World 1\nAltair"));
		Assert.True(World.Shows("0:CREATE:Sine Valley"));
		// Level labels read index:type:name. The first page shows level 0 but not level 5, and the
		// next-page tap swaps them.
		Assert.False(World.Shows("5:SHEDIT:Shedit Shelf"));
		Rect next = MR.SRS(0.27f, 0.87f, 0.25f, 0.12f);
		PlayerLoop.Tap(next.center.x, next.center.y);
		Assert.True(World.Shows("5:SHEDIT:Shedit Shelf"));
		Assert.False(World.Shows("0:CREATE:Sine Valley"));
		PlayerLoop.Key(KeyCode.UpArrow);
		Assert.Equal(0, CMGlobals.LevelCursor);

		World.Start("criticalmass_chooselevel");
		World.Wait(0.3f);
		// With nothing completed, Shedit Canyon can be selected but not played. PLAY! stays
		// hidden, and neither a second click nor Return leaves the chooser.
		World.Click("1:SHEDIT:Shedit Canyon");
		Assert.Equal(1, CMGlobals.LevelCursor);
		Assert.False(World.Shows("PLAY!"));
		World.Click("1:SHEDIT:Shedit Canyon");
		PlayerLoop.Key(KeyCode.Return);
		Assert.Equal("criticalmass_chooselevel", World.Scene);
		// Moving up to level 0, Sine Valley, which can be played from the start, brings PLAY!
		// back.
		PlayerLoop.Key(KeyCode.UpArrow);
		Assert.True(World.Shows("PLAY!"));
		// World 2, cursor 1, is locked, so PLAY! is hidden and Return does nothing.
		PlayerLoop.Key(KeyCode.RightArrow);
		Assert.Equal(1, CMGlobals.WorldCursor);
		Assert.True(World.ShowsPart("WORLD LOCKED"));
		Assert.False(World.Shows("PLAY!"));
		PlayerLoop.Key(KeyCode.Return);
		Assert.Equal("criticalmass_chooselevel", World.Scene);
		// Clicking the world title goes back to world 1. The first click on a level selects it,
		// and the second starts it.
		World.Click("World 1\nAltair");
		World.Wait(0.5f);
		World.Click("0:CREATE:Sine Valley");
		World.Click("0:CREATE:Sine Valley");
		Assert.Equal("criticalmass_playing", World.Scene);
	}

	[Fact]
	public void ACreatedLevelIsFlownToTheGoalAndItsProgressKept()
	{
		World.Start("criticalmass_gamemenu");
		PlayFromMenu(0);
		Assert.Equal("criticalmass_playing", World.Scene);
		Assert.True(World.Shows("Level 1"));
		// The start of the level is logged as an appevent in the printed output.
		Assert.Contains(World.Printed, p => p.Contains("appevent=CriticalMassStartedLevel/lv:Sine Valley"));
		SkipTour();
		CMPlayerController ship = CMGlobals.cmpc;
		CMPayloadController payload = CMGlobals.cmlc.payloads[0];
		Transform goal = CMGlobals.cmlc.goals[0].transform;
		// Thirty frames of UpArrow must give upward speed, and a tap at (700, 1100) held for 30
		// frames must give rightward speed.
		PlayerLoop.Key(KeyCode.UpArrow, 30);
		Assert.True(ship.GetComponent<Rigidbody>().velocity.y > 0);
		PlayerLoop.Tap(700, 1100, 30);
		Assert.True(ship.GetComponent<Rigidbody>().velocity.x > 0);

		// Placing the ship at rest two units above the payload is enough to engage it: the payload
		// lights the goal and a force beam appears.
		ship.transform.position = payload.transform.position + Vector3.up * 2;
		ship.GetComponent<Rigidbody>().velocity = Vector3.zero;
		World.Wait(0.1f);
		Assert.True(payload.IlluminateGoal());
		Assert.NotNull(Object.FindObjectOfType<CMPayloadForceBeam>());
		// The ship is put back over the goal every half second, up to ten times, until the scene
		// changes or "Nice Work!" shows. This is because the time the payload needs to arrive is
		// not fixed.
		for (int i = 0; i < 10 && World.Scene == "criticalmass_playing" && !World.Shows("Nice Work!"); i++)
		{
			ship.transform.position = goal.position + Vector3.up * 3;
			ship.GetComponent<Rigidbody>().velocity = Vector3.zero;
			World.Wait(0.5f);
		}
		Assert.True(World.Shows("Nice Work!"));
		// The result screen must draw exactly three yellow textures; the failed wave in the
		// out-of-bounds test draws none.
		Assert.Equal(3, PlayerLoop.Drawn.Count(d => d.Kind == "texture" && d.Color == Color.yellow));
		Assert.Equal(1, Statistics.GetCriticalMassTotalPlayCount());
		Assert.Contains(World.Printed, p => p.Contains("appevent=CriticalMassFinishedLevel/lv:Sine Valley"));
		// Two seconds later, the game returns to the menu by itself.
		World.Wait(2);
		Assert.Equal("criticalmass_gamemenu", World.Scene);

		// After a restart, the saved progress shows 1 to 3 stars on Sine Valley and lets Shedit
		// Canyon be played.
		World.Restart("criticalmass_gamemenu");
		World.Click("PLAY!");
		World.Wait(0.5f);
		Assert.True(World.Shows("Stars:3") || World.Shows("Stars:2") || World.Shows("Stars:1"));
		World.Click("1:SHEDIT:Shedit Canyon");
		Assert.True(World.Shows("PLAY!"));
	}

	[Fact]
	public void AShedditLevelIsBuiltAndFlyingOutOfBoundsEndsTheWave()
	{
		World.Start("criticalmass_gamemenu", setup: () =>
		{
			// Saving Sine Valley as completed before the menu opens unlocks level 1. The key has
			// the form type-id-number, as "SHEDIT-Shedit Canyon-4" also shows below.
			CMProgressTracker.LevelScores["CREATE-sin-0"] = new CMLevelScore { Completed = true };
			CMProgressTracker.Save();
		});
		PlayFromMenu(1);
		Assert.Equal("criticalmass_playing", World.Scene);
		// Here, Return dismisses the tour. After 2.5 s the shedit level has been built with more
		// than ten child pieces.
		PlayerLoop.Key(KeyCode.Return);
		World.Wait(2.5f);
		Assert.True(CMGlobals.cmlc.transform.childCount > 10);
		// A cube placed one unit under the ship must count as a hit on the player ship.
		GameObject.CreatePrimitive(PrimitiveType.Cube).transform.position = CMGlobals.cmpc.transform.position + Vector3.down;
		World.Wait(0.2f);
		Assert.True(CMGlobals.PlayerShipHitCount > 0);
		// Moving the ship to y = 250 takes it out of bounds. The wave then ends with no
		// completion, no yellow star textures and the wave number at 0.
		CMGlobals.cmpc.transform.position = new Vector3(0, 250, 0);
		World.Wait(0.1f);
		Assert.True(World.Shows("Out Of Bounds!"));
		Assert.False(CMGlobals.LevelChoice.score(0).Completed);
		Assert.DoesNotContain(PlayerLoop.Drawn, d => d.Kind == "texture" && d.Color == Color.yellow);
		Assert.Equal(0, CMGlobals.CampaignWaveNumber);
	}

	[Fact]
	public void TutorialLevelsAndMissingLevelsShowTheGamesOwnMessage()
	{
		World.Start("criticalmass_tutorial");
		// The tutorial's Throttle level opens the playing scene but has no start spots, so the
		// game shows its own "No starts found" message. Escape then goes back to the menu.
		World.Click("Throttle");
		World.Wait(0.1f);
		Assert.Equal("criticalmass_playing", World.Scene);
		Assert.True(World.Shows("No starts found"));
		PlayerLoop.Key(KeyCode.Escape);
		Assert.Equal("criticalmass_gamemenu", World.Scene);

		// A shedit name that does not exist must make the scene report "Level failed to load."
		World.Start("criticalmass_playing", setup: () => CMGlobals.LevelChoice = new CMLevelChoice(CMLevelType.SHEDIT, "No Such Level", "No Such Level"));
		Assert.True(World.Shows("Level failed to load."));
	}

	[Fact]
	public void ProgressTrackerTestSceneListsEveryLevelKey()
	{
		World.Start("ztestonly_cmprogresstracker");
		World.Wait(0.5f);
		// The quotes around the key show that the tracker lists its entries as quoted strings.
		Assert.True(World.ShowsPart("\"SHEDIT-Shedit Canyon-4\""));
	}
}
