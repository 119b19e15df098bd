/*
 * Checks Critical Mass rules directly on game classes after World.Fresh, without playing a scene.
 * It covers the layout of shedit levels under several random seeds, the reach of a goal's pull,
 * star counting and world unlocking, saving progress across a restart, and the clamping of the
 * world and level cursors.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules Critical Mass rests on: building shedit levels, goal forces, stars and progress.
/// </summary>
public class CriticalMassRulesTests
{
	[Fact]
	public void SheditSpotsServeOneRoleEachScaledAndMirroredTogether()
	{
		World.Fresh();
		// Six seeds are tried because the layout may be mirrored. The checks are written to hold
		// whichever side the start falls on.
		for (int seed = 0; seed < 6; seed++)
		{
			UnityEngine.Random.InitState(seed);
			CMLevelController canyon = CMLevelController.LoadSheditLevel("Shedit Canyon");
			Assert.Equal(new Vector3(0, 12, 0), canyon.payloads[0].transform.position);
			Assert.Equal(22.5f, Mathf.Abs(canyon.starts[0].x));
			// The goal mirrors the start: a start at x = -22.5 puts the goal at x = 22.5.
			Assert.Equal(-canyon.starts[0].x, canyon.goals[0].transform.position.x);

			CMLevelController ledges = CMLevelController.LoadSheditLevel("Shedit Ledges");
			Vector3 payload = ledges.payloads[0].transform.position, goal = ledges.goals[0].transform.position;
			Assert.Equal(7.5f, ledges.starts[0].y);
			Assert.Equal(12, Mathf.Abs(ledges.starts[0].x));
			Assert.NotEqual(payload, goal);
			// Payload and goal may swap ledges, so their heights are compared after sorting: one
			// is always at -4.5 and the other at 7.5.
			Assert.Equal(new[] { -4.5f, 7.5f }, new[] { payload.y, goal.y }.OrderBy(y => y));
		}
		// An unknown level name gives null rather than a level.
		Assert.Null(CMLevelController.LoadSheditLevel("No Such Level"));
	}

	[Fact]
	public void GoalPullsAPayloadOnlyWithinFiveUnits()
	{
		World.Fresh();
		CMLevelController level = CMLevelController.CreateCreatedLevel("sin");
		Transform goal = level.goals[0].transform;
		CMPayloadController near = CMPayloadController.Create(goal.position + Vector3.right * 2);
		CMPayloadController far = CMPayloadController.Create(goal.position + Vector3.right * 6);
		// Gravity is off, so only the goal force can change these velocities.
		near.gameObject.AddComponent<Rigidbody>().useGravity = false;
		far.gameObject.AddComponent<Rigidbody>().useGravity = false;
		level.ApplyGoalForces(near);
		level.ApplyGoalForces(far);
		PlayerLoop.Frames(2);
		// The payload 2 units from the goal gains more than 0.5 of leftward speed toward it, while
		// the one 6 units away gains none.
		Assert.True(near.GetComponent<Rigidbody>().velocity.x < -0.5f);
		Assert.Equal(0, far.GetComponent<Rigidbody>().velocity.x);
	}

	[Fact]
	public void TenStarsInAWorldUnlockTheNextAndProgressIsSavedAsJson()
	{
		World.Fresh();
		// The level list is replaced with four levels, L0 to L3, so the star totals depend only on
		// the scores set below.
		CMLevelChoice.AllLevels = Enumerable.Range(0, 4).Select(i => new CMLevelChoice(CMLevelType.SHEDIT, "L" + i, "L" + i)).ToList();
		foreach (CMLevelChoice c in CMLevelChoice.AllLevels.Take(3))
		{
			// Each of these three levels is completed with neither the player nor the payload
			// bumped, and together they give 9 stars.
			CMLevelScore s = c.score(2);
			s.Completed = s.NoBumpPlayer = s.NoBumpPayload = true;
		}
		// The fourth level is only marked completed, and it brings world 2 to the 10 stars
		// asserted below.
		CMLevelChoice.AllLevels[3].score(2).Completed = true;
		CMLevelChoice.AllLevels[3].score(2).BestTime = 12.5f;
		Assert.Equal(10, CMProgressTracker.CountWorldStars(2));
		Assert.True(CMProgressTracker.CheckEnoughStarsToUnlockNextWorld(2));
		// Removing one star leaves 9, which is not enough to unlock the next world, so ten is the
		// threshold.
		CMLevelChoice.AllLevels[0].score(2).NoBumpPayload = false;
		Assert.False(CMProgressTracker.CheckEnoughStarsToUnlockNextWorld(2));
		// Scores were set only for world 2, so world 1 counts none.
		Assert.Equal(0, CMProgressTracker.CountWorldStars(1));

		// After saving and restarting, the reloaded scores must show the lowered count of 9 and
		// the best time of 12.5.
		CMProgressTracker.Save();
		World.Restart();
		Assert.Equal(9, CMProgressTracker.CountWorldStars(2));
		Assert.Equal(12.5f, CMLevelChoice.AllLevels[3].score(2).BestTime);
	}

	[Fact]
	public void CursorsStayWithinTheWorldsAndTheLevelList()
	{
		World.Fresh();
		// The world cursor is clamped to the range 0 to 4: 7 becomes 4 and -2 becomes 0.
		CMGlobals.WorldCursor = 7;
		Assert.Equal(4, CMGlobals.WorldCursor);
		CMGlobals.WorldCursor = -2;
		Assert.Equal(0, CMGlobals.WorldCursor);
		// An out-of-range level cursor of 40 has been brought back to 0 by the time the chooser
		// has run for 20 frames.
		CMGlobals.LevelCursor = 40;
		PlayerLoop.LoadLevel("criticalmass_chooselevel");
		PlayerLoop.Frames(20);
		Assert.Equal(0, CMGlobals.LevelCursor);
		PlayerLoop.Key(KeyCode.UpArrow);
		Assert.Equal(0, CMGlobals.LevelCursor);
		// Nine DownArrow presses reach the last level and stop there, so the list must hold at
		// most ten levels.
		for (int i = 0; i < 9; i++) PlayerLoop.Key(KeyCode.DownArrow);
		Assert.Equal(CMLevelChoice.AllLevels.Count - 1, CMGlobals.LevelCursor);
	}
}
