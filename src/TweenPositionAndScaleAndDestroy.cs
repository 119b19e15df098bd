using System;
using UnityEngine;

public class TweenPositionAndScaleAndDestroy : MonoBehaviour
{
	public static void Attach( GameObject go, Transform target, Vector3 offset, Vector3 finalScale, float yRotation, float delay, float duration ) { throw new NotImplementedException(); }
}
