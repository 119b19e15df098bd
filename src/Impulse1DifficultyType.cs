/// <summary>
/// Difficulty levels numbered from zero; MAXIMUM equals their count, four.
/// </summary>
public enum Impulse1DifficultyType
{
    CASUAL = 0,

    NORMAL,

    EXPERT,
    INSANE,

    MAXIMUM
}
