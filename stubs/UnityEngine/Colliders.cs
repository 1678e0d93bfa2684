// Stand-in for Unity's Collider, BoxCollider, SphereCollider, CapsuleCollider and Rigidbody - not the real engine.
namespace UnityEngine
{
    public class Collider : Component
    {
        public Collider() { Physics.colliders.Add(this); }

        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; !(t is null); t = t.parentField)
                {
                    Rigidbody rb = t.go.GetComponent<Rigidbody>();
                    if (!(rb is null)) return rb;
                }
                return null;
            }
        }

        // World-aligned box: the local box scaled by lossyScale around the position (rotation ignored).
        public Bounds bounds
        {
            get
            {
                // Disabled colliders and inactive objects keep their box here; Unity gives an
                // empty bounds for them.
                Vector3 s = transform.lossyScale;
                Vector3 abs = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
                return new Bounds(transform.position + Vector3.Scale(LocalCenter, s), Vector3.Scale(LocalSize, abs));
            }
        }
        internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
        internal virtual Vector3 LocalSize { get { return Vector3.zero; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return size; } }
    }

    public class SphereCollider : Collider
    {
        /// <summary>
        /// Read-only here; in Unity a sphere collider's center can be set.
        /// </summary>
        public Vector3 center { get; } = Vector3.zero;
        public float radius { get; set; } = 0.5f;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return Vector3.one * (2f * radius); } }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        /// <summary>
        /// Radius, height and direction are read-only here; Unity lets scripts set all three.
        /// </summary>
        public float radius { get; } = 0.5f;
        public float height { get; } = 2f;
        // 0: x, 1: y, 2: z
        public int direction { get; } = 1;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize
        {
            get
            {
                float d = 2f * radius, h = Mathf.Max(height, d);
                return direction == 0 ? new Vector3(h, d, d) : direction == 2 ? new Vector3(d, d, h) : new Vector3(d, h, d);
            }
        }
    }

    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    public class Rigidbody : Component
    {
        Vector3 pendingAcceleration, pendingVelocityChange;

        public Rigidbody() { Physics.bodies.Add(this); }

        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        // Physics leaves the rotation alone.
        public bool freezeRotation { get; set; }
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }

        // Forces act on the next fixed step, as in the engine.
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            switch (mode)
            {
                case ForceMode.Force: pendingAcceleration += force / mass; break;
                case ForceMode.Acceleration: pendingAcceleration += force; break;
                case ForceMode.Impulse: pendingVelocityChange += force / mass; break;
                default: pendingVelocityChange += force; break;
            }
        }
        public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.TransformDirection(force), mode); }
        public void AddRelativeForce(float x, float y, float z, ForceMode mode) { AddRelativeForce(new Vector3(x, y, z), mode); }

        internal void Step(float dt)
        {
            if (isKinematic) { pendingAcceleration = pendingVelocityChange = Vector3.zero; return; }
            Vector3 v = velocity + pendingAcceleration * dt + pendingVelocityChange;
            if (useGravity) v += Physics.gravity * dt;
            v *= Mathf.Clamp01(1f - drag * dt);
            pendingAcceleration = pendingVelocityChange = Vector3.zero;
            velocity = v;
            transform.position += v * dt;
            if (freezeRotation) return;
            Vector3 w = angularVelocity * Mathf.Clamp01(1f - angularDrag * dt);
            angularVelocity = w;
            if (w.sqrMagnitude > 0f) transform.rotation = Quaternion.AngleAxis(w.magnitude * Mathf.Rad2Deg * dt, w) * transform.rotation;
        }
    }
}
