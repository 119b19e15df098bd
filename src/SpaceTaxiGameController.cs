using UnityEngine;

public class SpaceTaxiGameController : MonoBehaviour
{
}
