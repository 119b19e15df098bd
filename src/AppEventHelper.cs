/*
 * Builds analytics event strings in a slash-separated name/key:value form and hands each one to
 * AppEventLogger.SendAppEventGeneric. Most methods send on every call. GameCenterAuthorized,
 * ReportAudioLevels and ReportAdmobFailed send at most once per run, each guarded by its own
 * static flag that is never reset. Values come from the caller, or from SETTINGS and Statistics at
 * the moment of the call.
 */
using UnityEngine;

public class AppEventHelper
{
    /// <summary>
    /// These once-only flags are static, so they last until the application exits, across scene
    /// loads.
    /// </summary>
    private static bool gcadone = false;
    private static bool soundreportdone = false;
    private static bool ReportedTheFirstAdmobError;
    private static void LogEventSimple(string s)
    {
        AppEventLogger.SendAppEventGeneric(s);
    }

    public static void ApplicationLaunched()
    {
        // Example: 3 passes, 1 failure and play counts of 0 and 2 give
        // AppLaunched/pass:3/fail:1/crit:0/comb:2.
        LogEventSimple (string.Format ("AppLaunched/pass:{0}/fail:{1}/crit:{2}/comb:{3}", Statistics.MissionsCompleted, Statistics.MissionsFailed, Statistics.GetCriticalMassTotalPlayCount(), Statistics.GetCombatModeTotalPlayCount()));
    }

    public static void GameCenterAuthorized()
    {
        if (!gcadone)
        {
            gcadone = true;
            LogEventSimple("GameCenterAuthorized");
        }
    }

    public static void ReportAudioLevels()
    {
        if (!soundreportdone)
        {
            soundreportdone = true;
            LogEventSimple(string.Format("Audio/BGM:{0}/SFX:{1}", SETTINGS.BGMVolume, SETTINGS.SFXVolume));
        }
    }

    public static void MainMenuCockblockExtraPlaymodes()
    {
        LogEventSimple("MainMenuCockblockExtraPlaymodes");
    }

    public static void MainMenuToWebsiteViaCornerClick()
    {
        LogEventSimple("MainMenuToWebsiteViaCornerClick");
    }

    public static void MainMenuToFacebook ()
    {
        LogEventSimple ("MainMenuToFacebook");
    }

    public static void MainMenuToTwitter ()
    {
        LogEventSimple ("MainMenuToTwitter");
    }

    public static void EmployeeRescueBeginSingleEngine()
    {
        LogEventSimple("EmployeeRescueBeginSingleEngine" + "/di:" + SETTINGS.Impulse1Difficulty.ToString());
    }

    public static void EmployeeRescueBeginDoubleEngine()
    {
        LogEventSimple("EmployeeRescueBeginDoubleEngine" + "/di:" + SETTINGS.Impulse1Difficulty.ToString());
    }

    public static void EmployeeRescueMissionCompleted(int engines, int points, float time, int rescueeCount)
    {
        // The {3:0.00} format always writes two decimals, e.g. 7.5 seconds is sent as ti:7.50;
        // difficulty is sent by its enum name.
        LogEventSimple(string.Format("EmployeeRescueMissionCompleted/en:{0}/di:{1}/sc:{2}/ti:{3:0.00}/re:{4}", engines, SETTINGS.Impulse1Difficulty.ToString(), points, time, rescueeCount));
    }

    public static void EmployeeRescueMissionFailed(int engines, int soulsOnBoard, float time)
    {
        // Here the sc field carries soulsOnBoard, not a score.
        LogEventSimple(string.Format("EmployeeRescueMissionFailed/en:{0}/di:{1}/sc:{2}/ti:{3:0.00}", engines, SETTINGS.Impulse1Difficulty.ToString(), soulsOnBoard, time));
    }

    public static void CriticalMassStartedLevel(string levelName)
    {
        LogEventSimple("CriticalMassStartedLevel/lv:" + levelName);
    }

    public static void CriticalMassFinishedLevel(string levelName, int score, float time, int wave)
    {
        LogEventSimple(string.Format("CriticalMassFinishedLevel/lv:{0}/ss:{1}/ti:{2:0.00}/wv:{3}", levelName, score, time, wave));
    }

    public static void CombatModeStartedLevel(string levelName)
    {
        LogEventSimple("CombatModeStartedLevel/lv:" + levelName);
    }

    public static void ExtraPlaymodesCockblockCombatMode()
    {
        LogEventSimple("ExtraPlaymodesCockblockCombatMode");
    }

    public static void ReportAdmobStats()
    {
        // Sends both counters as they stand, with no once-only guard, so each call resends them.
        LogEventSimple(string.Format("AdmobStats/recd:{0}/fail:{1}", SETTINGS.OnReceiveAdLifetime, SETTINGS.OnFailedToReceiveAd));
    }

    public static void ReportAdmobFailed(string err)
    {
        // Only the first error text of a run is sent; later errors are dropped even if they
        // differ.
        if (!ReportedTheFirstAdmobError)
        {
            LogEventSimple(string.Format("AdmobFailed/err:{0}", err));
            ReportedTheFirstAdmobError = true;
        }
    }

    public static void ActionMobileUpsell(string destination)
    {
        LogEventSimple(string.Format("ActionMobileUpsell/de:{0}", destination));
    }

}
