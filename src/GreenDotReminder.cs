using UnityEngine;

public class GreenDotReminder : MonoBehaviour
{
}
