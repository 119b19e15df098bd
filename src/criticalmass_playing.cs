/*
 * Runs one Critical Mass wave. Start loads the chosen level by its type, checks that it has
 * starts, payloads and goals, then spawns the player, camera and starfield. Unless the level
 * brings its own explainer, Start also queues an intro camera tour. Update ends the wave when the
 * first payload reaches the first goal, or when the player strays more than 200 units from the
 * origin. WaveHasEnded freezes the bodies, adds the results screen, records the score and saves
 * progress. Awake clears the shared controllers so values from an earlier scene are not seen.
 */
using UnityEngine;

public class criticalmass_playing : MonoBehaviour {
	
	Escape esc;

	void Awake()
	{
		CMGlobals.cmlc = null;
		CMGlobals.cmpc = null;
	}
	
	CMWaveResults cmwr;

	// Use this for initialization
	void Start () {
		
		// Without a level choice, for example when this scene is entered directly, returns to the
		// menu.
		if (CMGlobals.LevelChoice == null)
		{
			Application.LoadLevel("criticalmass_gamemenu");
			return;
		}
		
		esc = gameObject.AddComponent<Escape>();
		esc.NeedConfirmation = true;
		esc.WhereTo = "criticalmass_gamemenu";
		
		Physics.gravity = Vector3.down*9.81f;
		
		AUDIO.InitForScene();
		
		// The wave number counts up here; an out-of-bounds ending takes it back down, so a failed
		// wave does not advance it.
		CMGlobals.CampaignWaveNumber++;
		CMGlobals.PlayerShipHitCount = 0;
		CMGlobals.PayloadHitCount = 0;
		
		AppEventHelper.CriticalMassStartedLevel(CMGlobals.LevelChoice.humanName);
		
		switch (CMGlobals.LevelChoice.levelType)
		{
		case CMLevelType.CREATE:
			CMGlobals.cmlc = CMLevelController.CreateCreatedLevel (CMGlobals.LevelChoice.assetName);
			break;
		case CMLevelType.PREFAB:
			CMGlobals.cmlc = CMLevelController.LoadPrefabLevel (CMGlobals.LevelChoice.assetName);
			break;
		case CMLevelType.SHEDIT:
			CMGlobals.cmlc = CMLevelController.LoadSheditLevel (CMGlobals.LevelChoice.assetName);
			break;
		}

		// When loading fails, Update keeps returning early because cmlc is null, and escaping
		// skips confirmation so the player can leave at once.
		if (CMGlobals.cmlc == null)
		{
			esc.NeedConfirmation = false;
			OverlayErrorMessage.Attach("Level failed to load.");
			return;
		}

		

		if (CMGlobals.cmlc.starts == null  ||  CMGlobals.cmlc.starts.Count == 0)
		{
			esc.NeedConfirmation = false;
			// Disabling this component stops Update, which would otherwise index the first goal
			// and payload.
			enabled = false;
			CMGlobals.cmlc.enabled = false;
			OverlayErrorMessage.Attach("No starts found");
			return;
		}
		
		if (CMGlobals.cmlc.payloads == null  ||  CMGlobals.cmlc.payloads.Count == 0)
		{
			esc.NeedConfirmation = false;
			enabled = false;
			CMGlobals.cmlc.enabled = false;
			OverlayErrorMessage.Attach("No payloads found");
			return;
		}
		            
		if (CMGlobals.cmlc.goals == null  ||  CMGlobals.cmlc.goals.Count == 0)
		{
			esc.NeedConfirmation = false;
			enabled = false;
			CMGlobals.cmlc.enabled = false;
			OverlayErrorMessage.Attach("No goals found");
			return;
		}
		
		gameObject.AddComponent<RadarSystem>();
		
		ResumeGameButton gameResumeButton = gameObject.AddComponent<ResumeGameButton>();
		gameResumeButton.EnableFlipControlsButton = false;
		
		// The player spawns at the first start only.
		CMGlobals.cmpc = CMPlayerController.Create(CMGlobals.cmlc.starts[0]);
		
		CMCameraController cmcc = CMCameraController.Create(CMGlobals.cmpc.transform);
		
		StarfieldController.Create(Camera.main.transform);
		
		CMLevelExplainer000 lvlX000 = CMGlobals.cmlc.gameObject.GetComponentInChildren<CMLevelExplainer000>();
		// A level with its own explainer skips the generic tour below.
		if (lvlX000)
			return;
		
		
		CMLevelExplainerBasic explainer = CMLevelExplainerBasic.Create(cmcc);
		
		CMDummyScript cds = CMDummyScript.Create();
		// Places the tour's opening target 200 units along negative z for the level title.
		cds.transform.position = Vector3.back * 200;
		
		explainer.AddDestination(cds, "Level "+CMGlobals.CampaignWaveNumber.ToString());
		explainer.AddDestination(null,null);
		
		explainer.AddDestination(CMGlobals.cmpc, "This is you...");
		explainer.AddDestination(null,null);
		
		foreach (CMPayloadController cmc in CMGlobals.cmlc.payloads)
		{
			explainer.AddDestination(cmc,"Pick Up This Payload");
			explainer.AddDestination(null,null);
		}
		
		foreach (CMGoalController cmc in CMGlobals.cmlc.goals)
		{
			explainer.AddDestination(cmc,"Take It Over Here");
			explainer.AddDestination(null,null);
		}
		
		explainer.AddDestination(CMGlobals.cmpc, "Off You GO!!");
		explainer.AddDestination(null, "Good Luck Everybody!");
	}
	
	
	
	public void WaveHasEnded(string reason, bool completed = true)
	{
		// cmwr makes ending happen once; both Update checks can fire in the same frame, and the
		// second call then does nothing.
		if (cmwr == null)
		{
			// Kinematic bodies stop responding to physics, so the payloads and player stay still
			// under the results screen.
			foreach(CMPayloadController payload in CMGlobals.cmlc.payloads)
			{
				Rigidbody r = payload.GetComponent<Rigidbody>();
				if (r != null)
					r.isKinematic = true;
			}
			
			CMGlobals.cmpc.GetComponent<Rigidbody>().isKinematic = true;
			
			cmwr = gameObject.AddComponent<CMWaveResults>();
			cmwr.reason = reason;
			cmwr.completed = completed;
			
			CMGlobals.cmpc.enabled = false;

			
			// Only a completed wave marks the level's score; an out-of-bounds ending leaves it.
			if (completed)
			{
				CMLevelScore cmls = CMGlobals.LevelChoice.score(CMGlobals.WorldCursor);
				
				cmls.Completed = true;
				if (CMGlobals.PlayerShipHitCount == 0)
					cmls.NoBumpPlayer = true;
				if (CMGlobals.PayloadHitCount == 0)
					cmls.NoBumpPayload = true;
			}
			
			CMProgressTracker.Save();
			
			AppEventHelper.CriticalMassFinishedLevel(CMGlobals.LevelChoice.humanName, CMGlobals.CampaignPointsScore, CMGlobals.CampaignMissionTimer, CMGlobals.CampaignWaveNumber);

			
			
			Statistics.IncCriticalMassTotalPlayCount();
		}
	}
	// Update is called once per frame
	void Update () {
		if (CMGlobals.cmlc == null)
			return;
		
		if (cmwr != null)
			return;
		
		// The wave counts as delivered when the first payload is within 0.25 units of the first
		// goal; other goals and payloads are not checked.
		if ((CMGlobals.cmlc.goals[0].transform.position - CMGlobals.cmlc.payloads[0].transform.position).magnitude < 0.25f)
		{
			WaveHasEnded ("Nice Work!");
		}
		
		// Bounds are measured from the world origin, not from the start position.
		if (CMGlobals.cmpc.transform.position.magnitude > 200)
		{
			CMGlobals.CampaignWaveNumber--;
			WaveHasEnded("Out Of Bounds!", false);
		}
	}
}
