using UnityEngine;

/// <summary>
/// Wake up my Rigidbody eventually... just in case.
/// </summary>
public class WakeUpRigidbody : MonoBehaviour
{
    /// <summary>
    /// Seconds between wake-up checks.
    /// </summary>
    private const float WakeupFrequency = 1.0f; // Once per second

    /// <summary>
    /// How much world time this has been alive.
    /// </summary>
    private float age = 0.0f;

    /// <summary>
    /// Runs every second: if the Rigidbody is asleep, wake it and nudge it.
    /// </summary>
    void FixedUpdate()
    {
        age += Time.deltaTime;
        if (age >= WakeupFrequency)
        {
            // Subtracting instead of zeroing keeps the overshoot for the next check.
            age -= WakeupFrequency;

            if (GetComponent<Rigidbody>() != null)
            {
                if (GetComponent<Rigidbody>().IsSleeping())
                {
                    GetComponent<Rigidbody>().WakeUp();
                    // Integer Range excludes its maximum, so the sideways push is -3 to 2, always
                    // with -5 on Y.
                    GetComponent<Rigidbody>().AddForce(new Vector3(UnityEngine.Random.Range(-3, 3), -5, 0.0f));
                }
            }
        }
    }
}
