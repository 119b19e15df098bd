// Stand-in for the Unity engine: plain physics. Bodies integrate; their colliders, taken as
// world-space axis-aligned boxes, are pushed out of other colliders, lose the velocity into the
// surface and tell both sides (OnCollisionEnter / OnCollisionStay); triggers send OnTriggerEnter.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        internal static readonly List<Rigidbody> bodies = new List<Rigidbody>();
        internal static readonly List<HingeJoint> hinges = new List<HingeJoint>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        public static float sleepVelocity { get; set; } = 0.005f;
        public static float sleepAngularVelocity { get; set; } = 0.25f;

        static IEnumerable<Collider> Colliders() =>
            PlayerLoop.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.Live);

        /// <summary>Boxes closer than this touch, so a body resting on another stays in contact.</summary>
        const float Skin = 0.01f;

        /// <summary>
        /// Whether the boxes touch; normal is the axis of least overlap, pointing from b to a, and
        /// depth how far a must move along it to clear b.
        /// </summary>
        static bool Overlap(Collider a, Collider b, out Vector3 normal, out float depth)
        {
            Vector3 d = a.Center - b.Center, ha = a.WorldHalf, hb = b.WorldHalf;
            float px = ha.x + hb.x - Mathf.Abs(d.x), py = ha.y + hb.y - Mathf.Abs(d.y), pz = ha.z + hb.z - Mathf.Abs(d.z);
            depth = Mathf.Min(px, Mathf.Min(py, pz));
            normal = depth == px ? new Vector3(Mathf.Sign(d.x), 0, 0) : depth == py ? new Vector3(0, Mathf.Sign(d.y), 0) : new Vector3(0, 0, Mathf.Sign(d.z));
            depth = Mathf.Max(0, depth);
            return px > -Skin && py > -Skin && pz > -Skin;
        }

        public static bool CheckSphere(Vector3 position, float radius, int layerMask)
        {
            var probe = new Vector3(radius, radius, radius);
            return Colliders().Any(c => (layerMask & 1 << c.gameObject.layer) != 0
                && Mathf.Abs(c.Center.x - position.x) < c.WorldHalf.x + probe.x
                && Mathf.Abs(c.Center.y - position.y) < c.WorldHalf.y + probe.y
                && Mathf.Abs(c.Center.z - position.z) < c.WorldHalf.z + probe.z);
        }

        internal static void Simulate(float dt)
        {
            bodies.RemoveAll(b => !b);
            hinges.RemoveAll(h => !h);
            foreach (Rigidbody rb in bodies.Where(b => b.gameObject.activeInHierarchy).ToList()) rb.Integrate(dt);
            foreach (HingeJoint h in hinges.ToList()) h.Hold();
            List<Collider> all = Colliders().ToList();
            var now = new HashSet<(Collider, Collider)>();
            foreach (Collider a in all.Where(c => c.attachedRigidbody is Rigidbody r && !r.isKinematic))
                foreach (Collider b in all)
                {
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra == rb || !a.Live || !b.Live || now.Contains((b, a)) || !Overlap(a, b, out Vector3 n, out float depth)) continue;
                    now.Add((a, b));
                    bool first = !touching.Contains((a, b)) && !touching.Contains((b, a));
                    if (a.isTrigger || b.isTrigger)
                    {
                        if (first)
                        {
                            Tell(a.gameObject, "OnTriggerEnter", b);
                            Tell(b.gameObject, "OnTriggerEnter", a);
                        }
                        continue;
                    }
                    Vector3 relative = ra.velocity - (rb ? rb.velocity : Vector3.zero);
                    bool bMoves = rb && !rb.isKinematic;
                    ra.transform.position += n * (bMoves ? depth * 0.5f : depth);
                    if (bMoves) rb.transform.position -= n * depth * 0.5f;
                    float into = Vector3.Dot(ra.velocity, n);
                    if (into < 0) ra.velocity -= n * into;
                    if (bMoves && Vector3.Dot(rb.velocity, n) > 0) rb.velocity -= n * Vector3.Dot(rb.velocity, n);
                    string message = first ? "OnCollisionEnter" : "OnCollisionStay";
                    Tell(a.gameObject, message, new Collision { gameObject = b.gameObject, relativeVelocity = relative });
                    Tell(b.gameObject, message, new Collision { gameObject = a.gameObject, relativeVelocity = -relative });
                }
            touching = now;
        }

        /// <summary>Sends a message to every script on the object and on the body it belongs to.</summary>
        static void Tell(GameObject go, string message, object arg)
        {
            var targets = new List<GameObject> { go };
            Rigidbody body = go.GetComponent<Collider>()?.attachedRigidbody;
            if (body && body.gameObject != go) targets.Add(body.gameObject);
            foreach (GameObject t in targets)
                foreach (MonoBehaviour mb in t.GetComponents<MonoBehaviour>())
                    if (mb.enabled) mb.Send(message, arg);
        }
    }
}
