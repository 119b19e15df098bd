/*
 * Test scene that spawns one pole hazard 5 units ahead.
 */
using UnityEngine;


public class ztestonly_ocds1 : MonoBehaviour
{
	void Start()
	{
		ocds1.Create( Vector3.forward * 5f );
	}
}
