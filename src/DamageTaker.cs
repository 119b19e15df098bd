/*
 * Turns collisions into player damage. An impact faster than the threshold explodes the player. A
 * softer one shakes the camera, adds a damage jet and counts an impact. Sustained contact builds a
 * timer that explodes the player once it reaches its limit.
 */
using UnityEngine;

public class DamageTaker : MonoBehaviour {
	

	const float MaximumTouchingTimer = 8;
	float TouchingTimer;

	
	void OnCollisionEnter(Collision c)
	{
		if (STATE.goPlayer == null)
			return;

		// The speed threshold is 5, raised to 12 on casual difficulty.
		float relVel = 5;
		if (SETTINGS.Impulse1Difficulty == Impulse1DifficultyType.CASUAL)
			relVel = 12;
		
		if (c.relativeVelocity.magnitude > relVel)
		{
			CamFollow.ShakeThisCamera(1.0f, 0.4f);
			STATE.YouExplode();
			return;
		}
		// Shake scales with impact speed over the threshold; for example, 2.5 against 5 gives
		// strengths 0.175 and 0.25.
		CamFollow.ShakeThisCamera(0.35f * c.relativeVelocity.magnitude / relVel, 0.5f * c.relativeVelocity.magnitude / relVel);
		DamageManager.AddRandomDamageJetAroundPlayer();
		STATE.ImpactCounter += 1;
		STATE.SetWicWarning(true);
	}

	// Update is called once per frame
	void Update () {
		if (TouchingTimer > 0)
			TouchingTimer -= Time.deltaTime;
	}
	
	void OnCollisionStay(Collision c)
	{
		// Contact adds twice the elapsed time while Update takes one share back, so the net gain
		// is about one per second; roughly 8 seconds of steady contact explodes the player.
		TouchingTimer += Time.deltaTime*2;
		if (TouchingTimer >= MaximumTouchingTimer)
		{
			// Destroying only this component stops later contacts from triggering another
			// explosion; the explosion call below still runs.
			Destroy (this);
			STATE.YouExplode();
		}
		// The chance of a jet per step grows with the timer; for example, a timer of 4 gives 4 in
		// 64.
		if (Random.Range(0f,64f) < TouchingTimer)
		{
			DamageManager.AddRandomDamageJetAroundPlayer();
		}
	}
}
