/// <summary>
/// Combat mode choice, where zero means no combat at all.
/// </summary>
public enum CombatControlType
{
    NO_COMBAT = 0,
    BOMBS,
    BULLETS,
}
