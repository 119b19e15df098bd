/*
 * Builds a combat round when the scene starts. It instantiates the level prefab chosen in
 * CombatLevelChooser at the origin, then sets up the ship, weapon launcher, camera, waves and
 * starfield, and adds escape and resume controls.
 */
using UnityEngine;

public class combat_playing : MonoBehaviour
{
    /// <summary>
    /// Static, so it survives the scene load from the chooser; only SetLevelToLoad and the fallback
    /// below set it, so a replay reuses the last level.
    /// </summary>
    private static GameObject LevelToLoad;

    public static void SetLevelToLoad(GameObject levelResource)
    {
        LevelToLoad = levelResource;
    }

    void Start()
    {
        // preload
        Resources.LoadAll<AudioClip>("Sounds/");
	    Resources.LoadAll<GameObject>("Prefabs/");


        Escape e = gameObject.AddComponent<Escape>();
        e.NeedConfirmation = true;
        e.WhereTo = combat_newgame.s_CombatModeStartGame;

        STATE.InitGame(true);
        STATE.ResetMissionTimer();

        AUDIO.InitForScene();

        // With no chosen prefab, the TestLevel1 prefab from Resources/CombatLevels is loaded
        // instead.
        if (!LevelToLoad)
        {
	        string s = "Combat/TestLevel1";
            Debug.LogWarning(string.Format("combat_playing: falling back on level '{0}'", s));
            LevelToLoad = Resources.Load<GameObject>("CombatLevels/TestLevel1");
        }

		GameObject go = Instantiate(LevelToLoad) as GameObject;
		go.transform.position = Vector3.zero;
        
        CombatLevelAdaptor cla = go.GetComponent<CombatLevelAdaptor>();

        AppEventHelper.CombatModeStartedLevel(go.name);
        
        STATE.SetupImpulse1Lighting();
        SETTINGS.ShipType = STATE.SHIPTYPE.TWIN_ENGINE_FIXED_ROTATION_FREE;
        STATE.combatControlType = CombatControlType.BOMBS;

        STATE.SetupImpulse1PlayerShip();

        // The launcher attach and the spawn move use STATE.goPlayer, so both follow
        // SetupImpulse1PlayerShip.
        PlayerWeaponLauncher.Attach(STATE.goPlayer);

        // Without an adaptor the ship keeps the position setup gave it.
        if(cla)
        {
            STATE.goPlayer.transform.position = cla.PlayerSpawn.position;
        }

        STATE.SetupImpulse1Camera();
		DamageManager.InitWave();
        STATE.WarningInitWave();
        
        StarfieldController.Create(STATE.ccg.transform);

        ResumeGameButton rgb = gameObject.AddComponent<ResumeGameButton>();
        rgb.EnableFlipControlsButton = true;
    }

    void Update()
    {
         
    }
}
