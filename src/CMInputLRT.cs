/*
 * Holds a single public Vector2 output for other components to read.
 */
using UnityEngine;

public class CMInputLRT : MonoBehaviour
{
    public Vector2 output;
}
