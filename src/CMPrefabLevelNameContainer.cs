using UnityEngine;

/// <summary>
/// Tags a level prefab with its name for the level chooser.
/// </summary>
public class CMPrefabLevelNameContainer : MonoBehaviour 
{
	public string LevelName;
	public bool ExcludeFromLevelChooserList; // Some levels are just to create the scene layout, not to play.
}
