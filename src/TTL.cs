using System;
using UnityEngine;

public class TTL : MonoBehaviour
{
	public static void Attach( GameObject go, float seconds ) { throw new NotImplementedException(); }
}
