/*
 * Applies thrust each physics step from the static commands of Impulse1UIButtons. It also updates
 * the landed state from the landing gear's flag, sets the engine sound level and shifts the shared
 * velocity history.
 */
using UnityEngine;

/// <summary>
/// The ship's engines, driven by Impulse1UIButtons. It also keeps the landed state and the
/// history of the ship's velocities.
/// </summary>
public class Impulse1Engines : MonoBehaviour
{
	const float TwinThrust = 8f;
	const float SingleThrust = 16f;
	const float MaxGimbalDegrees = 20f;

	public Transform[] Engines;
	public float[] Power;

	bool single;
	Rigidbody rb;

	public void Build( bool single )
	{
		this.single = single;
		// One engine on the centre line, or two placed 0.4 either side of it, all 0.2 below the
		// ship's origin.
		float[] xs = single ? new float[] { 0f } : new float[] { -0.4f, 0.4f };
		Engines = new Transform[xs.Length];
		Power = new float[xs.Length];
		for( int i = 0; i < xs.Length; i++ )
		{
			Engines[i] = new GameObject( "Engine" + i ).transform;
			Engines[i].SetParent( transform );
			Engines[i].localPosition = new Vector3( xs[i], -0.2f, 0 );
		}
	}

	void Start()
	{
		rb = GetComponent<Rigidbody>();
	}

	void FixedUpdate()
	{
		// The flag is copied and then cleared, so the ship counts as landed only while the gear
		// keeps touching in every step; the landed time grows by each step's length and resets to
		// 0 when contact stops.
		STATE.YouAreLanded = STATE.LandingGearTouchedThisStep;
		STATE.LandingGearTouchedThisStep = false;
		STATE.YouAreLandedTime = STATE.YouAreLanded ? STATE.YouAreLandedTime + Time.deltaTime : 0;

		if( single )
		{
			Power[0] = Impulse1UIButtons.Power;
			// The thrust direction is rotated about z: Steer 1 turns it 20 degrees toward +x, and
			// Steer -1 turns it 20 degrees toward -x.
			Vector3 thrust = Quaternion.Euler( 0, 0, -Impulse1UIButtons.Steer * MaxGimbalDegrees ) * transform.up;
			rb.AddForceAtPosition( thrust * SingleThrust * STATE.EngineStrength * Power[0], Engines[0].position );
		}
		else
		{
			Power[0] = Impulse1UIButtons.LeftEngine;
			Power[1] = Impulse1UIButtons.RightEngine;
			for( int i = 0; i < 2; i++ )
			{
				rb.AddForceAtPosition( transform.up * TwinThrust * STATE.EngineStrength * Power[i], Engines[i].position );
			}
		}
		// Mean engine power. Twin engines with one firing give 0.5.
		float level = 0;
		foreach( float p in Power )
		{
			level += p / Power.Length;
		}
		AUDIO.SetEngineLevel( level * SETTINGS.SFXVolume );

		Vector3[] history = STATE.PlayerHistoricVelocities;
		// Shifts every entry one place toward the front, dropping the oldest, so the newest
		// velocity is always last.
		System.Array.Copy( history, 1, history, 0, history.Length - 1 );
		history[history.Length - 1] = rb.velocity;
	}
}
