/*
 * Each frame tests a sphere of the given radius against every layer except Player. On any overlap
 * it calls finishAt with the current position, then destroys its own object.
 */
using System;
using UnityEngine;

public class ContactExploder : MonoBehaviour
{
    private float radius;
    private Action<Vector3> finishAt;

    public static ContactExploder Attach(GameObject go, float radius, Action<Vector3> finishAt)
    {
        ContactExploder ce = go.AddComponent<ContactExploder>();
        ce.radius = radius;
        ce.finishAt = finishAt;
        return ce;
    }

    private void Update()
    {
        if (Physics.CheckSphere(transform.position, radius, ~(1 << LayerMask.NameToLayer("Player"))))
        {
            finishAt(this.transform.position);
            GameObject.Destroy(this.gameObject);
        }
    }
}
