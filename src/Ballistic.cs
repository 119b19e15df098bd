/*
 * Moves an object each physics step by its own velocity under constant gravity, without a
 * Rigidbody, updating velocity before position; Attach sets both vectors.
 */
using UnityEngine;

public class Ballistic : MonoBehaviour
{
    private Vector3 velocity;
    private Vector3 gravity;

    public static Ballistic Attach(GameObject go, Vector3 velocity, Vector3 gravity)
    {
        Ballistic b = go.AddComponent<Ballistic>();
        b.velocity = velocity;
        b.gravity = gravity;
        return b;
    }

    private void FixedUpdate()
    {
        velocity += gravity * Time.deltaTime;
        transform.position += velocity * Time.deltaTime;
    }
}
