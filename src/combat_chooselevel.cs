/*
 * Sets Escape to go back to extra_playmodes without confirmation and adds the level chooser.
 */
using UnityEngine;

public class combat_chooselevel : MonoBehaviour
{

	// Use this for initialization
	void Start () 
    {
        Escape r = gameObject.AddComponent<Escape>();
        r.NeedConfirmation = false;
        r.WhereTo = "extra_playmodes";

        gameObject.AddComponent<CombatLevelChooser>();
	}
}
