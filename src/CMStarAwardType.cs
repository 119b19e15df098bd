/// <summary>
/// Star award kinds numbered from zero; MAXIMUM equals their count, three.
/// </summary>
public enum CMStarAwardType
{
    COMPLETION = 0,
    NO_BUMP_PLAYER,
    NO_BUMP_PAYLOAD,

    MAXIMUM
}
