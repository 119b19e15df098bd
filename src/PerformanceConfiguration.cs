/*
 * Static rendering toggles. Only EnableShadowBlob starts true; the other three default to false.
 */
using UnityEngine;

public static class PerformanceConfiguration
{
    public static bool EnableRealShadows;
    public static bool EnableEngineGlowingLight;
    public static bool EnableEngineFlarepoint;

    public static bool EnableShadowBlob=true;
}
