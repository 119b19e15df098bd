/*
 * Halves the ad-failure counter and hooks the ad receive and failure events to SETTINGS counters
 * and failure reports. It then reports ad stats and loads the introduction level.
 */
using UnityEngine;

public class admobscene : MonoBehaviour {

    void Start()
    {
        // This time only count half... 'cause it sucks
        SETTINGS.OnFailedToReceiveAd/=2;

        AdmobAdAgent.OnReceiveAd += () =>
        {
            SETTINGS.OnReceiveAdLifetime++;
            SETTINGS.OnReceiveAdSinceConfig++;
        };

        AdmobAdAgent.OnFailedToReceiveAd += (string err) =>
        {
            SETTINGS.OnFailedToReceiveAd++;
            AppEventHelper.ReportAdmobFailed(err);
        };

        AppEventHelper.ReportAdmobStats();

        Application.LoadLevel("impulse1_introduction");
    }
}
