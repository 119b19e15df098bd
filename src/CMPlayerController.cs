/*
 * Builds and flies the player's ship. Create assembles a root with a Rigidbody, a pivot child that
 * holds the rocket model and engine particles, and an input component. Each physics step,
 * FixedUpdate clears the commanded engine level and tilt. Keyboard input (not on iOS or Android)
 * and the on-screen fan input then set them and push the body. The current values are eased toward
 * those targets to drive engine audio, particles and the pivot's rotation. Disabling silences the
 * engine, and each collision bumps a shared hit counter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CMPlayerController : MonoBehaviour 
{

	GameObject goPivot; // HACK - to help keep pivot collider in the middle of the circle collider on the ship.
	CMInputFan cmif;
	ParticleSystem psEngine;

	public const float EngineThrustPowerKeyboard = 40.0F;
	public const float EngineThrustPowerX = 15f;
	public const float EngineThrustPowerY = 30f;
	
	Vector2 InputFanThrustXY;
	const float EngineAudioVisualLevelSnappiness = 0.1f; // Speed of lerpiness sweep.
	float CommandedEngineAudioVisualLevel;
	float CurrentEngineAudioVisualLevel; // The current engine visual and sound level between 0-1.

	const float ShipAngleSnappiness = 0.1f; // Screen lerp tweening speed
	const float MaxShipTipAngle = 45.0F; // Degrees
	float CommandedShipTipAngle;
	float CurrentShipTipAngle;

 	public static CMPlayerController Create (Vector3 pos)
	{
		CMPlayerController me = new GameObject("CMPlayerController.Create ();").AddComponent<CMPlayerController> ();
		me.transform.position = pos;

		GameObject goShip = Instantiate(Resources.Load("CM/Models/CMRocket2/CMRocket2")) as GameObject;
		goShip.transform.localScale = Vector3.one * 0.5f;
		var scol = goShip.AddComponent<SphereCollider>();
		scol.radius = 1.2f;
		goShip.AddComponent<CMRocket2_RotateParts>();
		
		me.goPivot = new GameObject("Pivot");
		me.goPivot.transform.SetParent(me.transform);
		me.goPivot.transform.localPosition = Vector3.zero;

		goShip.transform.SetParent(me.goPivot.transform);
		goShip.transform.localPosition = Vector3.zero;

  		GameObject goEngine = Instantiate(Resources.Load<GameObject>("CM/Prefabs/CMEngine1")) as GameObject;
		goEngine.transform.SetParent (me.goPivot.transform);
		goEngine.transform.localPosition = Vector3.zero;
		me.psEngine = goEngine.transform.GetChild(0).GetComponent<ParticleSystem>();
		me.psEngine.enableEmission = false;
		
		me.gameObject.AddComponent<Rigidbody>();
		// Rotation and Z are frozen, so the body moves only in the XY plane and tilting is purely
		// visual through the pivot.
		me.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;
		
		// Fan input is scaled per axis, so vertical thrust is twice horizontal; input (0.5, 1)
		// gives force (7.5, 30).
		me.InputFanThrustXY = new Vector2(EngineThrustPowerX, EngineThrustPowerY);


		me.cmif = me.gameObject.AddComponent<CMInputFan>();

		return me;
	}
	
 	void OnEnable ()
   	{
		if (cmif != null)
    		cmif.enabled = true;
    }
    
    void OnDisable ()
    {
		if (psEngine != null)
			psEngine.enableEmission = false;

		if (cmif != null)
    		cmif.enabled = false;
    		
		AUDIO.SetEngineLevel(0);

    }

    
    void UpdateTipAngle()  // Rotate screen horizontal tip
    {
		// A fixed factor per step closes 10% of the remaining gap; easing from 0 toward 45 gives
		// 4.5, then 8.55.
		CurrentShipTipAngle = Mathf.Lerp (CurrentShipTipAngle, CommandedShipTipAngle, ShipAngleSnappiness);
		goPivot.transform.localRotation = Quaternion.Euler (0, 0, CurrentShipTipAngle);
    }
    
    void UpdateKeyboardInput()
    {
	    // The key checks don't exclude each other: with left and right held, the forces cancel and
	    // the tilt ends at -45 because right is checked later.
	    if (Input.GetKey (KeyCode.LeftArrow))
	    {
		    CommandedEngineAudioVisualLevel = 1.0F;
		    CommandedShipTipAngle = MaxShipTipAngle;
			GetComponent<Rigidbody>().AddForce(Vector3.left*EngineThrustPowerKeyboard);
	    }

	    if (Input.GetKey (KeyCode.RightArrow))
	    {
		    CommandedEngineAudioVisualLevel = 1.0F;
		    CommandedShipTipAngle = -MaxShipTipAngle;
		    GetComponent<Rigidbody>().AddForce(Vector3.right*EngineThrustPowerKeyboard);
	    }
	    
	    if (Input.GetKey (KeyCode.UpArrow))
	    {
		    CommandedEngineAudioVisualLevel = 1.0F;
	    	GetComponent<Rigidbody>().AddForce(Vector3.up*EngineThrustPowerKeyboard);
	    }
    }
    
    void FixedUpdate () 
	{
		// Targets are reset each step so the level and tilt fall back to zero when no input is
		// held.
		CommandedEngineAudioVisualLevel = 0;
		CommandedShipTipAngle = 0;
		
		if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
			UpdateKeyboardInput();
	    
		// Below the 0.1 dead zone, the keyboard's targets stand, but the fan force below is still
		// applied.
		if (Impulse1UIButtons.RAW_InputFanV3.magnitude > 0.1f) 
		{
			// Atan2(x, y) measures from straight up, negated so pushing right tips the ship clockwise.
			CommandedShipTipAngle = -Mathf.Rad2Deg * (Mathf.Atan2(Impulse1UIButtons.RAW_InputFanV3.x, Impulse1UIButtons.RAW_InputFanV3.y));
			CommandedEngineAudioVisualLevel = Impulse1UIButtons.RAW_InputFanPower;
		}

		GetComponent<Rigidbody> ().AddForce (new Vector3(Impulse1UIButtons.RAW_InputFanV3.x*InputFanThrustXY.x, Impulse1UIButtons.RAW_InputFanV3.y*InputFanThrustXY.y));

		CurrentEngineAudioVisualLevel = Mathf.Lerp (CurrentEngineAudioVisualLevel, CommandedEngineAudioVisualLevel, EngineAudioVisualLevelSnappiness);
		AUDIO.SetEngineLevel (CurrentEngineAudioVisualLevel);
		// Particles follow the commanded level, so they switch at once while the audio fades in
		// and out.
		psEngine.enableEmission = CommandedEngineAudioVisualLevel > 0.1f;
		psEngine.emissionRate = 500f * CommandedEngineAudioVisualLevel;
		
		UpdateTipAngle();
    }
    
    void OnCollisionEnter (Collision c) 
    {
	    CMGlobals.PlayerShipHitCount++;
	    Debug.Log ("Player hit: " + CMGlobals.PlayerShipHitCount);
    }
    
}
