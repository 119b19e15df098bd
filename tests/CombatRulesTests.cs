using UnityEngine;
using Xunit;

/// <summary>
/// The rules combat rests on: the fire edge, the ballistic step and the landed-upon dwell.
/// </summary>
public class CombatRulesTests
{
	class Counter : LandedUpon000
	{
		public int Count;

		public override void LandedUpon(GameObject owner) => Count++;
	}

	/// <summary>Runs a frame with the fire control held or not; returns the bomb it dropped, then removes it.</summary>
	static Ballistic FireFrame(bool held)
	{
		Impulse1UIButtons.CommandFire = held;
		PlayerLoop.Frame();
		Ballistic bomb = Object.FindObjectOfType<Ballistic>();
		if (bomb) Object.Destroy(bomb.gameObject);
		return bomb;
	}

	[Fact]
	public void FireDropsOneBombPerPress()
	{
		World.Start("combat_playing");
		STATE.goPlayer.GetComponent<Rigidbody>().isKinematic = true;
		Assert.NotNull(FireFrame(true));
		Assert.Null(FireFrame(true));
		Assert.Null(FireFrame(false));
		Assert.NotNull(FireFrame(true));
	}

	[Fact]
	public void BallisticStepsVelocityBeforePosition()
	{
		World.Fresh();
		GameObject go = new GameObject();
		Ballistic.Attach(go, Vector3.right * 10, Vector3.down * 5);
		PlayerLoop.Frames(3);
		Assert.Equal(0.4f, go.transform.position.x, 4);
		Assert.Equal(-0.006f, go.transform.position.y, 4);
	}

	/// <summary>Reports a landing on the sensor every frame, while it lives.</summary>
	static void Touch(LandedUponSensor sensor, int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			PlayerLoop.Frame();
			if (sensor) sensor.NotifyLandedUpon(null);
		}
	}

	[Fact]
	public void LandedUponReactsOnceAfterASecondOfUnbrokenContact()
	{
		World.Fresh();
		GameObject pad = new GameObject();
		LandedUponSensor sensor = pad.AddComponent<LandedUponSensor>();
		Counter counter = pad.AddComponent<Counter>();
		Touch(sensor, 50);
		PlayerLoop.Frames(3);
		Touch(sensor, 50);
		Assert.Equal(0, counter.Count);
		Touch(sensor, 20);
		Assert.Equal(1, counter.Count);
		Assert.False(sensor);
		Assert.Equal("", World.Scene);

		sensor = pad.AddComponent<LandedUponSensor>();
		sensor.preset = LandedUponPreset.REFUEL;
		Touch(sensor, 90);
		Assert.Equal("combat_afteractionreport", World.Scene);
	}
}
