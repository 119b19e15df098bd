using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Builds a play session entirely in code when the scene starts.
/// </summary>
public class impulse1_playing : MonoBehaviour {
private void Start() {
	// Preloads every sound and prefab so they do not load partway through play.
	Resources.LoadAll<AudioClip>("Sounds/");
	Resources.LoadAll<GameObject>("Prefabs/");
	gameObject.AddComponent<Escape>();
	STATE.AVS = ((GameObject)Instantiate(Resources.Load("AVS/FEMALE"))).GetComponent<AudioVoiceSchedule>();
	gameObject.AddComponent<SpaceTaxiGameController>();	//must be before any game control state stuff
	STATE.InitGame(false);
	STATE.ResetMissionTimer();
	// The goal controller needs the player's start position, which only exists once the ship is
	// set up and placed; it is assigned a few lines below.
	RescueeOverallGoalController roc = gameObject.AddComponent<RescueeOverallGoalController>();
	if( SETTINGS.EnableRibbonGround )
		STATE.goLevel = LevelMakerRibbonOfGround.Create();
	else
		STATE.goLevel = LevelMakerSpaceTaxi.Create();
	STATE.SetupImpulse1Lighting();
	STATE.combatControlType = CombatControlType.NO_COMBAT;
	STATE.SetupImpulse1PlayerShip();
	gameObject.AddComponent<LandedIndicator>();
	gameObject.AddComponent<RadarSystem>();
	// The brake component is attached only to a ship that already exists, so this has to come
	// after SetupImpulse1PlayerShip.
	if(SETTINGS.MikeBrakeEnabled) STATE.goPlayer.AddComponent<MikeBrake>();
	STATE.goPlayer.AddComponent<WakeUpRigidbody>();
	STATE.RandomizePlayerStartLocation();
	// Home base is taken after the randomized start location, so it matches where the ship
	// actually begins.
	roc.HomeBasePosition = STATE.goPlayer.transform.position;
	STATE.SetupImpulse1Camera();
	AUDIO.InitForScene();
	DamageManager.InitWave();
	STATE.WarningInitWave();
	LookAway.InitWave();
	// Needs STATE.ccg, so it runs after the camera setup.
	StarfieldController.Create(STATE.ccg.transform);
	StartCoroutine(PlayGameReadyVoice());
	Physics.sleepVelocity = 0.001f;	// just messing around (.005f is default)
	Physics.sleepAngularVelocity = 0.001f;	// (.25f default)...seems to help hovering object on hover platform...significantly damps it out
	gameObject.AddComponent<GreenDotReminder>();
	ResumeGameButton resume = gameObject.AddComponent<ResumeGameButton>();
	resume.EnableFlipControlsButton = true;
	MUSIC.PlayingPlay();
	}
private IEnumerator PlayGameReadyVoice() {
	yield return new WaitForSeconds(0.8f);
	AUDIO.PlayRandom(STATE.AVS.MissionStart);
	}
/// <summary>
/// Freezes the game on any focus change, whether focus is gained or lost; the results screen sets
/// the time scale back to 1.
/// </summary>
private void OnApplicationFocus(bool paused) {
	Time.timeScale = 0;	// iphone quits if opened from pause...so don't allow even though first loses focus
	}
private void OnApplicationPause(bool paused) {
	Time.timeScale = 0;	// important to set the time scale in this event!!!
	}
private void OnApplicationQuit() {
	Time.timeScale = 0;	// in case we're not paused when app quits!!!
	}
}
