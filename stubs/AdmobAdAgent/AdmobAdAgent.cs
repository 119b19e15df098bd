// Stand-in for the ad network's plug-in: no ad network is reachable here, so neither event fires.
using System;

public static class AdmobAdAgent
{
#pragma warning disable CS0067
    public static event Action OnReceiveAd;
    public static event Action<string> OnFailedToReceiveAd;
#pragma warning restore CS0067
}
