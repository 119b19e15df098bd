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

        static bool Overlap(Collider a, Collider b, out Vector3 push)
        {
            Vector3 d = a.Center - b.Center, ha = a.WorldHalf, hb = b.WorldHalf;
            float px = ha.x + hb.x - Mathf.Abs(d.x), py = ha.y + hb.y - Mathf.Abs(d.y), pz = ha.z + hb.z - Mathf.Abs(d.z);
            push = Vector3.zero;
            if (px <= 0 || py <= 0 || pz <= 0) return false;
            if (px <= py && px <= pz) push.x = px * Mathf.Sign(d.x);
            else if (py <= pz) push.y = py * Mathf.Sign(d.y);
            else push.z = pz * Mathf.Sign(d.z);
            return true;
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
                    if (ra == rb || !a.Live || !b.Live || now.Contains((b, a)) || !Overlap(a, b, out Vector3 push)) continue;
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
                    ra.transform.position += bMoves ? push * 0.5f : push;
                    if (bMoves) rb.transform.position -= push * 0.5f;
                    Vector3 n = push.normalized;
                    float into = Vector3.Dot(ra.velocity, n);
                    if (into < 0) ra.velocity -= n * into;
                    if (bMoves && Vector3.Dot(rb.velocity, n) > 0) rb.velocity -= n * Vector3.Dot(rb.velocity, n);
                    string message = first ? "OnCollisionEnter" : "OnCollisionStay";
                    Tell(a.gameObject, message, new Collision { gameObject = b.gameObject, collider = b, relativeVelocity = relative });
                    Tell(b.gameObject, message, new Collision { gameObject = a.gameObject, collider = a, relativeVelocity = -relative });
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
