using System;
using UnityEngine;

public class CMPayloadForceBeam : MonoBehaviour
{
	public static void Create( Transform from, Transform to ) { throw new NotImplementedException(); }
}
