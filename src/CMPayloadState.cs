using UnityEngine;

enum CMPayloadState
{
	INVALID = 0,

	NEWFIXED = 1,
	/// <summary>
	/// Values are explicit, so they can be stored as numbers.
	/// </summary>
	CAPTURED = 2,		// picked up by player
	FALLING = 3			// let go by player, falling down
}
