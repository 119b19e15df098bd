using UnityEngine;

public class MikeBrake : MonoBehaviour
{
}
