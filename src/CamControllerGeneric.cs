/*
 * Holds camera tuning values, set from outside, that CamFollow reads; lookAwayOffset is one static
 * value shared by all instances.
 */
using UnityEngine;

public class CamControllerGeneric : MonoBehaviour
{
    public float snappiness;
    public Vector3 offset;
    public Quaternion Rotation = Quaternion.identity;
    public bool disableTempOffset;
    public float timeYouveBeenLanded;

    public static Vector3 lookAwayOffset;
}
