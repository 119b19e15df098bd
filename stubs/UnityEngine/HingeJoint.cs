// Stand-in for the Unity engine: a hinge; it keeps the connected body at the distance it had.
namespace UnityEngine
{
    public class HingeJoint : Joint
    {
        internal float? distance;

        internal override void Wake()
        {
            base.Wake();
            Physics.hinges.Add(this);
        }

        internal void Hold()
        {
            Rigidbody other = connectedBody;
            if (!this || !other || !gameObject.activeInHierarchy) return;
            Vector3 pivot = transform.TransformPoint(anchor), d = other.transform.position - pivot;
            distance ??= d.magnitude;
            if (d.magnitude < 1e-5f) return;
            Vector3 dir = d.normalized;
            other.transform.position = pivot + dir * distance.Value;
            other.velocity -= dir * Vector3.Dot(other.velocity, dir);
        }
    }
}
