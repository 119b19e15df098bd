/*
 * Reads a text resource at startup and sets TV or PC when its text begins with "tv" or "pc". The
 * derived properties all follow from these two flags.
 */
using UnityEngine;

/// <summary>
/// Game configuration
/// </summary>
public class configure : UnitySingleton<configure>
{
    public bool TV = false;
    public bool PC = false;

    public bool Monitor { get { return (TV || PC); } }

    public bool hasKB { get { return Application.isEditor || PC; } }
    /// <summary>
    /// Touch is assumed on every configuration except TV.
    /// </summary>
    public bool hasTouch { get { return !TV; } }

    void Awake()
    {
        TV = false;
        PC = false;
        TextAsset ta = Resources.Load<TextAsset>("kurtconfig");
        if (ta != null
            && ta && ta.text != null
            && ta.text.Length >= 2)
        {
            if (ta.text.StartsWith("tv"))
                TV = true;
            if (ta.text.StartsWith("pc"))
                PC = true;
        }
    }
} // configure
