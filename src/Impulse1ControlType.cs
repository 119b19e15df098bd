/// <summary>
/// Control scheme choice, where zero means no on-screen controls are used.
/// </summary>
public enum Impulse1ControlType
{
    NO_CONTROLS = 0,
    BOTTOM_SLIDER,
    DUAL_BUTTONS,
}
