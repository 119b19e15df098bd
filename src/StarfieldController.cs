using System;
using UnityEngine;

public class StarfieldController : MonoBehaviour
{
	public static void Create( Transform parent ) { throw new NotImplementedException(); }
}
