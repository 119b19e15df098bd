// Stand-in for the Unity engine: a rigid body moved by gravity, forces and contacts (see Physics).
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        const float AngularDrag = 0.05f;

        Vector3 force, torque;
        float restTime;

        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public RigidbodyConstraints constraints { get; set; }

        internal bool sleeping;

        public bool IsSleeping() => sleeping;
        public void WakeUp() { sleeping = false; restTime = 0; }
        void Sleep() { sleeping = true; velocity = angularVelocity = Vector3.zero; }

        public void AddForce(Vector3 f)
        {
            force += f;
            WakeUp();
        }

        public void AddForceAtPosition(Vector3 f, Vector3 at)
        {
            AddForce(f);
            torque += Vector3.Cross(at - transform.position, f);
        }

        internal override void Wake()
        {
            base.Wake();
            Physics.bodies.Add(this);
        }

        internal void Integrate(float dt)
        {
            if (isKinematic || sleeping)
            {
                force = torque = Vector3.zero;
                return;
            }
            Vector3 v = velocity + (force / mass + (useGravity ? Physics.gravity : Vector3.zero)) * dt;
            // Torque is divided by mass rather than by an inertia tensor as in Unity, so shape
            // doesn't affect turning.
            Vector3 w = (angularVelocity + torque / mass * dt) * (1 - AngularDrag * dt);
            force = torque = Vector3.zero;
            velocity = Frozen(v, 2);
            angularVelocity = Frozen(w, 16);
            transform.position += velocity * dt;
            if (angularVelocity.sqrMagnitude > 0)
                transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
            // A body sleeps after one second under these speed limits, not by the mass-normalized
            // energy threshold Unity uses.
            bool still = velocity.magnitude < Physics.sleepVelocity && angularVelocity.magnitude < Physics.sleepAngularVelocity;
            restTime = still ? restTime + dt : 0;
            if (restTime > 1) Sleep();
        }

        /// <summary>Zeroes the axes the constraints freeze; bit is FreezePositionX or FreezeRotationX.</summary>
        Vector3 Frozen(Vector3 v, int bit)
        {
            int c = (int)constraints;
            if ((c & bit) != 0) v.x = 0;
            if ((c & bit << 1) != 0) v.y = 0;
            if ((c & bit << 2) != 0) v.z = 0;
            return v;
        }
    }
}
