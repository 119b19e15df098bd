/*
 * Holds static caches of UI textures, icons and one smoke material, each loaded synchronously from
 * a Resources path the first time its property is read. Every property follows one pattern: a
 * private static field starts null, and the getter loads the asset whenever that field is null or
 * points to a destroyed object, then returns the field. Because the fields are static, a loaded
 * asset is shared by all callers and kept across scene loads, and nothing here ever clears it.
 * Paths are relative to a Resources folder and carry no file extension.
 */
using UnityEngine;

public class LAZY
{
	/// <summary>
	/// Stays null until the first read; after that it keeps the reference for the life of the
	/// process unless Unity destroys the material.
	/// </summary>
	private static Material _SmokePuff1_3_mtl = null;
	public static Material SmokePuff1_3_mtl
	{
		get
		{
			// The two tests overlap: Unity's overloaded == already reports a destroyed object as
			// null, and the implicit bool conversion is false for both null and destroyed. Either
			// way, a reference left pointing at a destroyed asset triggers a reload instead of
			// being returned.
			if (_SmokePuff1_3_mtl == null || !_SmokePuff1_3_mtl)
			{
				// Resources.Load returns null when no asset of that type exists at the path; the
				// field then stays null and the load is retried on every later read, so a bad path
				// costs a lookup per access rather than an exception.
				_SmokePuff1_3_mtl = Resources.Load<Material>("Textures/Smokepuff/SmokePuff1_3_mtl");
			}

			return _SmokePuff1_3_mtl;
		}
	}

	private static Texture2D _t2d_white32x32 = null;
	public static Texture2D t2d_white32x32
	{
		get
		{
			if (_t2d_white32x32 == null || !_t2d_white32x32)
			{
				// Every getter below repeats this pattern, so editing a path only affects the next
				// load; a texture already cached keeps being returned until it is destroyed.
				_t2d_white32x32 = Resources.Load<Texture2D>("Textures/uibuttons/white32x32");
			}

			return _t2d_white32x32;
		}
	}

	private static Texture2D _t2d_white32x32_border = null;
	public static Texture2D t2d_white32x32_border
	{
		get
		{
			if (_t2d_white32x32_border == null || !_t2d_white32x32_border)
			{
				_t2d_white32x32_border = Resources.Load<Texture2D>("Textures/uibuttons/white32x32_border");
			}



			return _t2d_white32x32_border;
		}
	}

	private static Texture2D _t2d_pause_icon = null;
	public static Texture2D t2d_pause_icon
	{
		get
		{
			if (_t2d_pause_icon == null || !_t2d_pause_icon)
			{
				_t2d_pause_icon = Resources.Load<Texture2D>("Textures/uibuttons/20140317_pause_icon");
			}

			return _t2d_pause_icon;
		}
	}

	private static Texture2D _t2d_back_arrow = null;
	public static Texture2D t2d_back_arrow
	{
		get
		{
			if (_t2d_back_arrow == null || !_t2d_back_arrow)
			{
				_t2d_back_arrow = Resources.Load<Texture2D>("Textures/uibuttons/20141107_back_arrow");
			}

			return _t2d_back_arrow;
		}
	}

	private static Texture2D _t2d_up_arrow = null;
	public static Texture2D t2d_up_arrow
	{
		get
		{
			if (_t2d_up_arrow == null || !_t2d_up_arrow)
			{
				// The image loaded is the mirrored, shrunken arrow asset, not one named as an up
				// arrow.
				_t2d_up_arrow = Resources.Load<Texture2D>("Textures/uibuttons/20130208_arrow_mirrored_shrunken");
			}

			return _t2d_up_arrow;
		}
	}

	private static Texture2D _t2d_locked_diagonal = null;
	public static Texture2D t2d_locked_diagonal
	{
		get
		{
			if (_t2d_locked_diagonal == null || !_t2d_locked_diagonal)
			{
				_t2d_locked_diagonal = Resources.Load<Texture2D>("Textures/uibuttons/20150630_locked_diagonal");
			}

			return _t2d_locked_diagonal;
		}
	}

	private static Texture2D _t2d_plbmlogo = null;
	public static Texture2D t2d_plbmlogo
	{
		get
		{
			if (_t2d_plbmlogo == null || !_t2d_plbmlogo)
			{
				_t2d_plbmlogo = Resources.Load<Texture2D>("Textures/plbmlogo/fenvolix_trimmed");
			}

			return _t2d_plbmlogo;
		}
	}

	private static Texture2D _t2d_facebook = null;
	public static Texture2D t2d_facebook
	{
		get
		{
			if (_t2d_facebook == null || !_t2d_facebook)
			{
				_t2d_facebook = Resources.Load<Texture2D>("Textures/uibuttons/facebook_256");
			}

			return _t2d_facebook;
		}
	}

	private static Texture2D _t2d_twitter = null;
	public static Texture2D t2d_twitter
	{
		get
		{
			if (_t2d_twitter == null || !_t2d_twitter)
			{
				_t2d_twitter = Resources.Load<Texture2D>("Textures/uibuttons/twitter_256");
			}

			return _t2d_twitter;
		}
	}

	/// <summary>
	/// Fixed four-slot array created once; the getter hands back this same instance, so a write by
	/// any caller changes the cache for everyone.
	/// </summary>
	private static Texture2D[] _t2d_speakers = null;
	public static Texture2D[] t2d_speakers
	{
		get
		{
			// Only the array is created here; slots are checked one by one below, so a partly
			// filled array from an earlier read is completed rather than replaced.
			if ( _t2d_speakers == null )
			{
				_t2d_speakers = new Texture2D[4];
			}

			// The bound 4 must match the array size above; changing one alone either leaves slots
			// never loaded or indexes past the end.
			for (int i=0; i< 4; i++ )
			{
				if (_t2d_speakers[i] == null || !_t2d_speakers[i])
				{
					// Slot i loads the asset whose name ends in _speaker_ plus i, e.g. i = 2 gives
					// a path ending in _speaker_2; a missing asset leaves that slot null.
					_t2d_speakers[i] = Resources.Load<Texture2D>(string.Format("Textures/uibuttons/20150708_speaker_{0}", i));
				}
			}



			// Returned even when some slots are still null, so callers indexing it must handle
			// null entries.
			return _t2d_speakers;
		}
	}

	private static Texture2D _t2d_gamecenter = null;
	public static Texture2D t2d_gamecenter
	{
		get
		{
			if (_t2d_gamecenter == null || !_t2d_gamecenter)
			{
				_t2d_gamecenter = Resources.Load<Texture2D>("Textures/uibuttons/20130829_game_center");
			}

			return _t2d_gamecenter;
		}
	}

	private static Texture2D _t2d_finger1 = null;
	public static Texture2D t2d_finger1
	{
		get
		{
			if (_t2d_finger1 == null || !_t2d_finger1)
			{
				_t2d_finger1 = Resources.Load<Texture2D>("Textures/Fingers/finger1");
			}

			return _t2d_finger1;
		}
	}

	private static Texture2D _t2d_star = null;
	public static Texture2D t2d_star
	{
		get
		{
			if (_t2d_star == null || !_t2d_star)
			{
				_t2d_star = Resources.Load<Texture2D>("Textures/uibuttons/20151220_star_5_256x256");
			}

			return _t2d_star;
		}
	}

	private static Texture2D _t2d_button = null;
	public static Texture2D t2d_button
	{
		get
		{
			if (_t2d_button == null || !_t2d_button)
			{
				_t2d_button = Resources.Load<Texture2D>("Textures/uibuttons/20130208_directional_blank");
			}

			return _t2d_button;
		}
	}

	private static Texture2D _t2d_rollover_arrow = null;
	public static Texture2D t2d_rollover_arrow
	{
		get
		{
			if (_t2d_rollover_arrow == null || !_t2d_rollover_arrow)
			{
				_t2d_rollover_arrow = Resources.Load<Texture2D>("Textures/uibuttons/20141017_rollover_arrow_large");
			}

			return _t2d_rollover_arrow;
		}
	}

	private static Texture2D _t2d_straight_arrow = null;
	public static Texture2D t2d_straight_arrow
	{
		get
		{
			if (_t2d_straight_arrow == null || !_t2d_straight_arrow)
			{
				// Loads the dual up-arrow image, not a single straight arrow.
				_t2d_straight_arrow = Resources.Load<Texture2D>("Textures/uibuttons/20150810_dual_arrow_up");
			}

			return _t2d_straight_arrow;
		}
	}

	private static Texture2D _t2d_slider = null;
	public static Texture2D t2d_slider
	{
		get
		{
			if (_t2d_slider == null || !_t2d_slider)
			{
		        _t2d_slider = Resources.Load<Texture2D>("Textures/uibuttons/makeslidestrip_gray_gradient");
		    }

			return _t2d_slider;
		}
    }

	private static Texture2D _t2d_powerbar = null;
	public static Texture2D t2d_powerbar
	{
		get
		{
			if (_t2d_powerbar == null || !_t2d_powerbar)
			{
		        _t2d_powerbar = Resources.Load<Texture2D>("Textures/uibuttons/power_indicator_bar_gradient");
		    }

			return _t2d_powerbar;
		}
    }

	private static Texture2D _t2d_cm_check = null;
	public static Texture2D t2d_cm_check
	{
		get
		{
			if (_t2d_cm_check == null || !_t2d_cm_check)
			{
				// The asset name includes a space, so the path must keep it exactly for the load
				// to succeed.
				_t2d_cm_check = Resources.Load<Texture2D>("Textures/gameicons/Game_Flag_Half 1");
		    }

			return _t2d_cm_check;
		}
	}

	private static Texture2D _t2d_cm_new = null;
	public static Texture2D t2d_cm_new
	{
		get
		{
			if (_t2d_cm_new == null || !_t2d_cm_new)
			{
				_t2d_cm_new = Resources.Load<Texture2D>("Textures/gameicons/new_cropped");
		    }

			return _t2d_cm_new;
		}
	}

	private static Texture2D _t2d_cm_star = null;
	public static Texture2D t2d_cm_star
	{
		get
		{
			if (_t2d_cm_star == null || !_t2d_cm_star )
			{
				_t2d_cm_star = Resources.Load<Texture2D>("Textures/gameicons/Game_Star_Full 1");
		    }

			return _t2d_cm_star;
		}
	}

	private static Texture2D _t2d_cm_dollar = null;
	public static Texture2D t2d_cm_dollar
	{
		get
		{
			if (_t2d_cm_dollar == null || !_t2d_cm_dollar)
			{
				// Resolves to the Game_Cup_3 icon in gameicons.
				_t2d_cm_dollar = Resources.Load<Texture2D>("Textures/gameicons/Game_Cup_3");
		    }

			return _t2d_cm_dollar;
		}
	}

	private static Texture2D _t2d_cm_locked = null;
	public static Texture2D t2d_cm_locked
	{
		get
		{
			if (_t2d_cm_locked == null || !_t2d_cm_locked )
			{
				// Unlike the other cm_ icons, this one comes from the LevelIcons folder.
				_t2d_cm_locked = Resources.Load<Texture2D>("Textures/LevelIcons/locked");
		    }

			return _t2d_cm_locked;
		}
	}

	private static Texture2D _t2d_missing = null;
	public static Texture2D t2d_missing
	{
		get
		{
			if (_t2d_missing == null || !_t2d_missing )
			{
				// This and crossout sit directly under Textures rather than in a subfolder; if the
				// asset is absent the property returns null like any other.
				_t2d_missing = Resources.Load<Texture2D>("Textures/missing");
		    }

			return _t2d_missing;
		}
	}

	private static Texture2D _t2d_crossout = null;
	public static Texture2D t2d_crossout
	{
		get
		{
			if (_t2d_crossout == null || !_t2d_crossout )
			{
				_t2d_crossout = Resources.Load<Texture2D>("Textures/crossout");
		    }

			return _t2d_crossout;
		}
	}

	private static Texture2D _t2d_attitude_indicator = null;
	public static Texture2D t2d_attitude_indicator
	{
		get
		{
			if (_t2d_attitude_indicator == null || !_t2d_attitude_indicator )
			{
				_t2d_attitude_indicator = Resources.Load<Texture2D>("Textures/uibuttons/attitude_indicator");
		    }

			return _t2d_attitude_indicator;
		}
	}

	private static Texture2D _t2d_combat_bomb = null;
	public static Texture2D t2d_combat_bomb
	{
		get
		{
			if (_t2d_combat_bomb == null || !_t2d_combat_bomb )
			{
				_t2d_combat_bomb = Resources.Load<Texture2D>("Textures/uibuttons/20160131_bomb_icon");
		    }

			return _t2d_combat_bomb;
		}
	}

	private static Texture2D _t2d_synty_alive = null;
	public static Texture2D t2d_synty_alive
	{
		get
		{
			if (_t2d_synty_alive == null || !_t2d_synty_alive )
			{
				// The alive and death textures are cached independently, so one may be loaded
				// while the other is still null.
				_t2d_synty_alive = Resources.Load<Texture2D>("Textures/Statistics/synty_alive");
		    }

			return _t2d_synty_alive;
		}
	}

	private static Texture2D _t2d_synty_death = null;
	public static Texture2D t2d_synty_death
	{
		get
		{
			if (_t2d_synty_death == null || !_t2d_synty_death )
			{
				_t2d_synty_death = Resources.Load<Texture2D>("Textures/Statistics/synty_death");
		    }

			return _t2d_synty_death;
		}
	}


}
