using UnityEngine;
using System;

public class FlarepointSizerDriver : MonoBehaviour {
	
	Transform attachPoint;
	Func<float> GetPowerLevel;
	Vector3 initialScale;

	
	public static FlarepointSizerDriver Attach(GameObject flarepoint, Transform engine, Func<float> GetPowerLevel)
	{
		FlarepointSizerDriver ret = flarepoint.AddComponent<FlarepointSizerDriver>();
		ret.attachPoint = engine;
		ret.GetPowerLevel = GetPowerLevel;
		// The scale is captured when attached, as the base for power scaling.
		ret.initialScale = ret.transform.localScale;
		return ret;
	}
		
	bool CheckForPlayerDeath()
	{
		if (!attachPoint)
		{
			Destroy (gameObject);
			return true; // the player is dead and because of that the engine position is null.   avoid a null reference exception
		}
		return false;
	}

	void Update () {

		// The flare scales with the engine power, times 15 relative to its initial size.
		transform.localScale = (initialScale*GetPowerLevel())*15;
		
	}
	/// <summary>
	/// Following the engine in LateUpdate uses the engine position after this frame's movement.
	/// </summary>
	void LateUpdate () {
		if (CheckForPlayerDeath())
			return;
		transform.position = attachPoint.position;
	}
}
