/*
 * Maps each star award type to its icon texture, falling back to a placeholder texture for any
 * value not listed.
 */
using UnityEngine;

public static class CMStarAwardTexture
{
  	public static Texture2D Get(CMStarAwardType tp)
	{
 		switch (tp)
		{
		case CMStarAwardType.COMPLETION:
			return LAZY.t2d_cm_check;
		case CMStarAwardType.NO_BUMP_PLAYER:
			return LAZY.t2d_cm_star;
		case CMStarAwardType.NO_BUMP_PAYLOAD:
			return LAZY.t2d_cm_dollar;
		default:
			return LAZY.t2d_missing;
		}
	}
}
