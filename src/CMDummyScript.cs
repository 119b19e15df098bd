/*
 * Creates an empty named object whose Start coroutine waits one second and then destroys it.
 */
using System.Collections;
using UnityEngine;

public class CMDummyScript : MonoBehaviour
{
	public static CMDummyScript Create()
	{
		return new GameObject("CMDummyScript").AddComponent<CMDummyScript>();
	}
	
    IEnumerator Start()
	{
	    yield return new WaitForSeconds(1.0f);
        GameObject.Destroy(this.gameObject);
	} 	
}
