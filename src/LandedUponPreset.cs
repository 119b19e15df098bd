/*
 * Preset actions tied to a landing, with zero meaning no preset.
 */
using UnityEngine;


public enum LandedUponPreset
{
    NO_PRESET = 0,
    COMBAT_COMPLETE,
    REFUEL,
    RELOAD,
}
