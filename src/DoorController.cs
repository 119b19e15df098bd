/*
 * Eases the door's texture offset toward open while the player is landed and back toward closed
 * otherwise, sliding the texture by up to half its height.
 */
using UnityEngine;


public class DoorController : MonoBehaviour {
	
	public GameObject theDoor;
	const float speed = 10.0f;
	float opened;
	

	void Update () {
		
		float openGoal = 0.0f;
		if (STATE.YouAreLanded)
		{
			 openGoal = 1.0f;
		}

		
		opened = Mathf.Lerp(opened, openGoal, speed*Time.deltaTime);
		theDoor.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, opened*0.5f);
	}
}
