/*
 * Test scene: each mouse click destroys the ribbon level, and the null check then builds a new one
 * in the same frame.
 */
using UnityEngine;


public class ztestonly_ribbonground : MonoBehaviour
{
	void Start()
	{
		STATE.goLevel = null;
	}

	void Update()
	{
		if( STATE.goLevel != null && Input.GetMouseButtonDown(0) )
		{
			Destroy( STATE.goLevel );
			STATE.goLevel = null;
		}

		if( STATE.goLevel == null)
		{
			STATE.goLevel = LevelMakerRibbonOfGround.Create();
		}
	}
}
