/*
 * Marks a level prefab with a display name and a player spawn point.
 */
using UnityEngine;

public class CombatLevelAdaptor : MonoBehaviour
{
    public string LevelName;
    public Transform PlayerSpawn;
}
