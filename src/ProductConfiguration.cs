using UnityEngine;

public static class ProductConfiguration
{
    //turned ON from PUT
    public static bool EnableCriticalMass
    {
        get
        {
            return true;
        }
    }

    const int PlaycountRequiredForCombatMode=20;
    const int AdvertisementsRequiredForExtraPlaymodes=5;

    //#critical-mass-unlock
    public static bool UnlockCriticalMass
    {
        //=true if play count
        get
        {
            return Statistics.GetImpulse1PlayCount(
                    2,
                    Impulse1DifficultyType.NORMAL)>0;
        }
    }

    //#mobile-upsell
    //if true show big mobile upsell button
    public static bool ShowMobileUpsell
    {
        get{
            return UnitySingleton<configure>.Instance.Monitor;
        }
    }

    //#sing-engine-flip
    public static bool EnableSingleEngine
    {
        //if false normal two engine flies
        //    if true single engine flies
        get
        {
            if(UnitySingleton<configure>.Instance.PC)
            {
                return false;
            }
            return true;
        }
    }

    //combat mode has
    //    .more repairkits
    //    .faster engines
    public static bool EnableCombatMode
    {
        get
        {
            return true;
        }
    }

    //turned on from hybrid_level_button
    public static bool UnlockCombatMode
    {
        get
        {
            return Statistics.GetTotalPlayCountAllModes()>=PlaycountRequiredForCombatMode;
        }
    }

    public static string CombatModeUnlockProgress()
    {
        return string.Format("{0} of {1}",Statistics.GetTotalPlayCountAllModes(),PlaycountRequiredForCombatMode);
    }

    public static bool CameraSpinningAvailable
    {
        //#camera-toystory-spin-based-on-expert-mode-statistics
        get
        {
            //(only camera spin when expert mode is reached)
            return Statistics.GetImpulse1PlayCount(2,Impulse1DifficultyType.EXPERT)>0;
        }
    }

    public static bool DisplayExtraPlaymodesButton
    {
        //controls whether the extra playmodes button will be displayed
        // at the mainmenu
        // and in pausemenu desktop versions
        get
        {
#if UNITY_IOS || UNITY_ANDROID || UNITY_WSA || UNITY_WSA_8_0 || UNITY_WSA_8_1 || UNITY_WSA_10_0
            if(UnitySingleton<configure>.Instance.Monitor)
            {
                //suppress extra playmodes button on android/ios monitors
                return false;
            }
            if(Application.platform==RuntimePlatform.Android || Application.platform==RuntimePlatform.IPhonePlayer)
            {
                //suppress extra playmodes button until we have received some ads
                if(SETTINGS.OnReceiveAdLifetime<AdvertisementsRequiredForExtraPlaymodes)
                {
                    return false;
                }
            }
#endif
            return EnableCombatMode || EnableCriticalMass;
        }
    }

    public static bool ExtraPlaymodesAreAvailable
    {
        //#extra-playmodes-are-available
        //controls whether the extra playmodes can be directly selected
        // in desktop versions 
        get
        {
            return (EnableCriticalMass && UnlockCriticalMass)
                || (EnableCombatMode && UnlockCombatMode);
        }
    }


}
