/*
 * Drives combat mode and several test-only scenes through World and PlayerLoop. Each test starts a
 * scene afresh with World.Start, advances it with frames, waits, keys, taps and clicks, and then
 * checks the scene name, the text and textures drawn, the sounds played and which objects still
 * exist. Block drops a cube into the scene as ground, a landing pad or something that enters a
 * trigger.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Combat mode and the remaining test scenes.
/// </summary>
public class CombatTests
{
	static GameObject Block(Vector3 position, Vector3 scale)
	{
		// Any size works: the callers pass a wide floor, a pad or a unit cube.
		GameObject go = GameObject.CreatePrimitive(PrimitiveType.Cube);
		go.transform.position = position;
		go.transform.localScale = scale;
		return go;
	}

	[Fact]
	public void NewCombatGameResetsItsSettingsAndOpensTheEmptyChooser()
	{
		// The setup lambda runs before the scene's first frame, so these non-default values show
		// that starting a new combat game resets them.
		World.Start("combat_newgame", setup: () =>
		{
			SETTINGS.Impulse1Difficulty = Impulse1DifficultyType.INSANE;
			SETTINGS.MikeBrakeEnabled = true;
		});
		Assert.Equal("combat_chooselevel", World.Scene);
		Assert.Equal(Impulse1DifficultyType.NORMAL, SETTINGS.Impulse1Difficulty);
		Assert.False(SETTINGS.MikeBrakeEnabled);
		Assert.True(SETTINGS.EnableCameraAnchor);
		Assert.True(World.Shows("Please choose a level!"));
		// No entry numbered "0. " is drawn, so the chooser opens with an empty level list.
		Assert.DoesNotContain(PlayerLoop.Drawn, d => d.Text.StartsWith("0. "));
	}

	[Fact]
	public void CombatShipDropsBombsThatExplodeOnContactOrExpire()
	{
		World.Start("combat_playing");
		Assert.Equal(1, Statistics.GetCombatModeTotalPlayCount());
		Assert.Equal(1.5f, STATE.EngineStrength);
		Assert.True(World.Shows("Textures/uibuttons/20160131_bomb_icon"));
		// A kinematic body is not moved by physics, so the ship stays put and serves as a fixed
		// reference for the block eight units below it and for the bomb's fall.
		STATE.goPlayer.GetComponent<Rigidbody>().isKinematic = true;
		Block(STATE.goPlayer.transform.position + Vector3.down * 8, new Vector3(50, 1, 5));
		PlayerLoop.Key(KeyCode.Space);
		Ballistic bomb = Object.FindObjectOfType<Ballistic>();
		Assert.Contains("Sounds/20160201_dropbomb volume 1", PlayerLoop.Sounds());
		// Half a second after Space, the bomb is more than two units below the ship. By 1.5 s it
		// has reached the block, been destroyed and played the explosion sound.
		World.Wait(0.5f);
		Assert.True(bomb.transform.position.y < STATE.goPlayer.transform.position.y - 2);
		World.Wait(1);
		Assert.False(bomb);
		Assert.Contains("Sounds/20160201_expl1 volume 1", PlayerLoop.Sounds());

		World.Start("combat_playing");
		STATE.goPlayer.GetComponent<Rigidbody>().isKinematic = true;
		// A tap at the centre of this rect is expected to fire, just as Space did above.
		Rect fire = MR.SRR(0.78f, 1f - 0.36f, 0.2f, 0.144f);
		PlayerLoop.Tap(fire.center.x, fire.center.y);
		bomb = Object.FindObjectOfType<Ballistic>();
		// There is no block this time, so the bomb must expire on its own: it is still alive at
		// 1.9 s and gone by 2.1 s.
		World.Wait(1.9f);
		Assert.True(bomb);
		World.Wait(0.2f);
		Assert.False(bomb);
		// While the game is paused by Escape, Space must drop no bomb.
		PlayerLoop.Key(KeyCode.Escape);
		PlayerLoop.Key(KeyCode.Space);
		Assert.Null(Object.FindObjectOfType<Ballistic>());
	}

	[Fact]
	public void CombatPausesAndQuitsToANewGame()
	{
		World.Start("combat_playing");
		PlayerLoop.Key(KeyCode.Escape);
		Assert.True(World.Shows("RESUME GAME"));
		PlayerLoop.Key(KeyCode.Y);
		Assert.Equal("combat_chooselevel", World.Scene);
	}

	[Fact]
	public void ASecondOnACompletionPadOpensTheReportWhichLeadsToANewGame()
	{
		World.Start("combat_playing");
		// The pad sits one unit under the ship and is tagged landable, so the ship settles on it
		// and the sensor starts counting.
		GameObject pad = Block(STATE.goPlayer.transform.position + Vector3.down, new Vector3(6, 1, 2));
		pad.tag = "landable";
		pad.AddComponent<LandedUponSensor>().preset = LandedUponPreset.COMBAT_COMPLETE;
		// At 0.8 s the ship has landed but the scene is unchanged. The report opens between 0.8 s
		// and 1.3 s, matching the one second of contact in the test's name.
		World.Wait(0.8f);
		Assert.True(STATE.YouAreLanded);
		Assert.Equal("combat_playing", World.Scene);
		World.Wait(0.5f);
		Assert.Equal("combat_afteractionreport", World.Scene);
		Assert.True(World.Shows("YOU WON!"));
		// Replay is hidden at first and can only be clicked after a further second.
		Assert.False(World.Shows("Replay"));
		World.Wait(1);
		World.Click("Replay");
		Assert.Equal("combat_chooselevel", World.Scene);

		World.Start("combat_afteractionreport");
		// Return is ignored during the report's first second and leads to the chooser after it.
		PlayerLoop.Key(KeyCode.Return);
		Assert.Equal("combat_afteractionreport", World.Scene);
		World.Wait(1);
		PlayerLoop.Key(KeyCode.Return);
		Assert.Equal("combat_chooselevel", World.Scene);
	}

	[Fact]
	public void MonsterSwingsOnceSomethingEntersItsTrigger()
	{
		World.Start("ztestonly_ocds1");
		// The pole is found by child index three levels down, so this line depends on the order of
		// the monster's hierarchy.
		Transform pole = Object.FindObjectOfType<ocds1>().transform.GetChild(0).GetChild(0).GetChild(0);
		World.Wait(3);
		// With nothing in its trigger, the pole stays at rest for three seconds. A cube with a
		// Rigidbody placed at (0, 0, 5) then sets it swinging and spawns particles.
		Assert.Equal(Quaternion.identity, pole.localRotation);
		Block(new Vector3(0, 0, 5), Vector3.one).AddComponent<Rigidbody>();
		World.Wait(2.5f);
		Assert.NotEqual(Quaternion.identity, pole.localRotation);
		Assert.NotNull(Object.FindObjectOfType<ParticleSystem>());
	}

	[Fact]
	public void TextTestSceneBuildsFooFromGlyphs()
	{
		World.Start("ztestonly_text1");
		Transform text = Object.FindObjectOfType<MeshFilter>().transform.parent;
		// The glyph meshes share one parent whose children are named after their characters, in
		// order.
		Assert.Equal(new[] { "F", "o", "o", "!" }, text.Cast<Transform>().Select(t => t.gameObject.name));
	}

	[Fact]
	public void RoadworkersIdleWalkAndRunWhileTheCameraPans()
	{
		World.Start("ztestonly_roadworker");
		Animator worker = Object.FindObjectOfType<Animator>();
		float x = worker.transform.position.x, camera = Camera.main.transform.position.x;
		World.Wait(8);
		Assert.True(worker.transform.position.x > x);
		// The camera must have moved 8 units in 8 s, compared to one decimal place.
		Assert.Equal(camera + 8, Camera.main.transform.position.x, 1);
	}
}
