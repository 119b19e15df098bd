// Stand-in for the Unity engine: a collider, taken as a world-space axis-aligned box.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public PhysicMaterial material { get; set; }
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody>() is Rigidbody rb) return rb;
                return null;
            }
        }

        /// <summary>Half the size of the box in the collider's own axes, before scale.</summary>
        internal virtual Vector3 HalfExtents => Vector3.one * 0.5f;

        internal Vector3 Center => transform.position;

        internal Vector3 WorldHalf
        {
            get
            {
                Vector3 h = Vector3.Scale(HalfExtents, transform.lossyScale);
                Quaternion q = transform.rotation;
                Vector3 x = q * new Vector3(h.x, 0, 0), y = q * new Vector3(0, h.y, 0), z = q * new Vector3(0, 0, h.z);
                return new Vector3(Mathf.Abs(x.x) + Mathf.Abs(y.x) + Mathf.Abs(z.x), Mathf.Abs(x.y) + Mathf.Abs(y.y) + Mathf.Abs(z.y), Mathf.Abs(x.z) + Mathf.Abs(y.z) + Mathf.Abs(z.z));
            }
        }

        internal bool Live => this && enabled && gameObject.activeInHierarchy;
    }
}
