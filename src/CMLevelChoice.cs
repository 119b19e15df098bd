/*
 * Describes one level and builds the static list of all levels. A choice's score is looked up per
 * world in CMProgressTracker.LevelScores under its prefs key. GatherAllAvailableLevels is a
 * coroutine that fills AllLevels in this order: one built-in CREATE level, then each prefab under
 * CM/Levels/ not marked excluded, then each shedit level. It yields a frame between additions and
 * calls done at the end.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class CMLevelChoice
{
    // user visbile
    public CMLevelType levelType;
    public string assetName;
    public string humanName;

    public CMLevelChoice(CMLevelType _levelType, string _assetName, string _humanName)
    {
        levelType = _levelType;
        assetName = _assetName;
        humanName = _humanName;
    }

    public string PrefsKey(int worldNo)
    {
        return CMProgressTracker.PrefsKey(this, worldNo);
    }

    public CMLevelScore score(int worldNo)
    {
        string k = PrefsKey(worldNo);

        // A missing key gets a fresh score stored, so callers never get null and later changes
        // stay in the shared dictionary.
        if (!CMProgressTracker.LevelScores.ContainsKey(k))
            CMProgressTracker.LevelScores[k] = new CMLevelScore();

        return CMProgressTracker.LevelScores[k];
    }   

    #region AllLevels
    public static List<CMLevelChoice> AllLevels = null;

    public const string s_CriticalMassPrefabLevelsDirectory = "CM/Levels/";

    public static IEnumerator GatherAllAvailableLevels(System.Action done)
    {
        // AllLevels is replaced at once, so readers can see a partly filled list until done runs.
        AllLevels = new List<CMLevelChoice>();

        yield return null;

        AllLevels.Add(new CMLevelChoice(CMLevelType.CREATE, "sin", "Sine Valley"));

        yield return null;

        GameObject[] levels = Resources.LoadAll<GameObject>(s_CriticalMassPrefabLevelsDirectory);
        
        if (levels != null)
        foreach (var level in levels)
        {
            string LevelName = level.name;

            CMPrefabLevelNameContainer plnc = level.GetComponent<CMPrefabLevelNameContainer>();

            if (plnc)
            {
                if (plnc.ExcludeFromLevelChooserList)
                {
                    continue;
                }
                LevelName = plnc.LevelName;
            }

            AllLevels.Add(new CMLevelChoice(CMLevelType.PREFAB,level.name, LevelName));
            yield return null;
        }

        // now loading shedit al the time

        foreach (var level in CMSheditLevelData.AllLevels)
        {
            AllLevels.Add(new CMLevelChoice(CMLevelType.SHEDIT, level.levelName, level.levelName));
            yield return null;
        }

        if (done != null) done();
    }

    #endregion
}
