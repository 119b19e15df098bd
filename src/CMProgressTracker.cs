using UnityEngine;
using System.Text;
using System.Collections.Generic;

public class CMProgressTracker
{
    const string s_CMProgressTrackerData = "CMProgressTrackerData"; 
    
    //  Key is " + levelType + "-" + assetName + "-" + worldNumber
    //  BUT - WARNING - worldnumber is NOT available at first because the
    //  world scores can be loaded even before the aggregagte is even loaded!
    //  So therefore, the score will be available if you look up
    //  by worldnumber and/or if you look up via "all" worlds, like worldNumber=0.
    //  In any case, the ACTUAL worlds are 1-3.
    private static Dictionary<string, CMLevelScore>   _LevelScores = null;

	//  The key for all these scores
    public static string PrefsKey (CMLevelChoice CMLevelChoice, int worldNumber)
    { 
		// Example: a levelType Foo with assetName Bar in world 2 gives "Foo-Bar-2".
		return CMLevelChoice.levelType.ToString() + "-" + CMLevelChoice.assetName + "-" + worldNumber; 
	}

    public static Dictionary<string, CMLevelScore>   LevelScores
    {
        get
        {
            // Loaded once from PlayerPrefs on first access; later reads reuse the cached
            // dictionary.
            if (_LevelScores == null)
            {
                _LevelScores = new Dictionary<string, CMLevelScore>();

                string  serialzedData = PlayerPrefs.GetString(s_CMProgressTrackerData, string.Empty);
                
                // Entries are copied into the fresh dictionary only when parsing returns non-null,
                // so absent data yields an empty score set.
                var deserializedList = JSON.Instance.DeserializeFromJson<Dictionary<string, CMLevelScore>>(serialzedData);
                
                if (deserializedList != null)
                {
                    foreach (string keyName in deserializedList.Keys)
                        _LevelScores[keyName] = deserializedList[keyName];
                }
            }
            return _LevelScores;
        }
        
    }

    public static void Save()
    {
        // Touching the property forces the lazy load, so _LevelScores is non-null before
        // serializing.
        LevelScores.ToString();
        
        var serializedData = JSON.Instance.SerializeToJson (_LevelScores, false);
        PlayerPrefs.SetString(s_CMProgressTrackerData, serializedData);
    }
	
	public static int CountWorldStars (int worldNo)
	{
		int cnt = 0;
		// Null check needed due to Unity initalization ordering issue with iphones
		if (CMLevelChoice.AllLevels != null)
		{
			foreach (CMLevelChoice cmlc in CMLevelChoice.AllLevels)
			{
				// Sums stars over every level for this world; returns 0 when AllLevels is not yet
				// set.
				cnt += cmlc.score(worldNo).GetStarCount();
			}
		}
		return cnt;
	}
	
	public static bool CheckEnoughStarsToUnlockNextWorld (int worldNo)
	{
		return CountWorldStars(worldNo) >= 10;
	}

}
