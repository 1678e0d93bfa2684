// Stand-in for Unity's physics (Physics, Ray, RaycastHit, LayerMask, Bounds) - not the real engine.
// Colliders are world-aligned boxes; solid ones push a moving body out, with no bounce or friction.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray
    {
        Vector3 o, d;
        public Ray(Vector3 origin, Vector3 direction) { o = origin; d = direction.normalized; }
        public Vector3 origin { get { return o; } }
        public Vector3 direction { get { return d; } }
    }

    public struct RaycastHit
    {
        internal Collider col;
        public Collider collider { get { return col; } }
        public Transform transform { get { return col == null ? null : col.transform; } }
        public Vector3 point { get; set; }
    }

    public struct Bounds
    {
        public Vector3 center, extents;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }
        public bool Intersects(Bounds b)
        {
            return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
        }
    }

    // Layer names of the project's settings are not here: the engine's built-in names keep their
    // numbers, any other name gets the next free user layer (8 up) the first time it is asked for.
    public struct LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

        public int value { get; set; }

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            int i = names.IndexOf(layerName);
            if (i >= 0) return i;
            if (names.Count >= 32) return -1;
            names.Add(layerName);
            return names.Count - 1;
        }
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) mask |= 1 << l; }
            return mask;
        }

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int intVal) { return new LayerMask { value = intVal }; }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        internal static readonly List<Collider> colliders = new List<Collider>();
        internal static readonly List<Rigidbody> bodies = new List<Rigidbody>();
        static readonly HashSet<(Collider, Collider)> ignoredPairs = new HashSet<(Collider, Collider)>();
        static readonly bool[,] ignoredLayers = new bool[32, 32];
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static void IgnoreCollision(Collider collider1, Collider collider2) { IgnoreCollision(collider1, collider2, true); }
        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
        {
            if (ignore) ignoredPairs.Add(Pair(collider1, collider2)); else ignoredPairs.Remove(Pair(collider1, collider2));
        }
        public static void IgnoreLayerCollision(int layer1, int layer2) { IgnoreLayerCollision(layer1, layer2, true); }
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            ignoredLayers[layer1, layer2] = ignoredLayers[layer2, layer1] = ignore;
        }

        static (Collider, Collider) Pair(Collider a, Collider b) { return a.id < b.id ? (a, b) : (b, a); }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { RaycastHit h; return Raycast(origin, direction, out h, maxDistance, layerMask); }

        // The nearest enabled collider, on an active object of the mask's layers, whose box the ray enters.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = maxDistance;
            foreach (Collider c in Live())
            {
                if ((layerMask & (1 << c.go.layer)) == 0) continue;
                float t;
                if (Enter(c.bounds, origin, d, out t) && t <= best)
                {
                    best = t;
                    hitInfo = new RaycastHit { col = c, point = origin + d * t };
                }
            }
            return hitInfo.col != null;
        }

        // Slab test: the distance at which the ray enters the box (a ray starting inside does not hit it).
        static bool Enter(Bounds b, Vector3 o, Vector3 d, out float t)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { b.min.x, b.min.y, b.min.z }, maxs = { b.max.x, b.max.y, b.max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-9f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) { t = 0f; return false; }
                    continue;
                }
                float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            t = near;
            return near <= far && near >= 0f;
        }

        static List<Collider> Live()
        {
            colliders.RemoveAll(c => c.destroyed);
            return colliders.FindAll(c => !(c.go is null) && c.enabled && c.go.activeInHierarchy);
        }

        // One fixed step: bodies move and are pushed out of solid colliders, then trigger enter / exit from box overlaps.
        internal static void Step(float dt)
        {
            bodies.RemoveAll(b => b.destroyed);
            List<Collider> solid = Live().FindAll(c => !c.isTrigger);
            foreach (Rigidbody rb in bodies.ToArray())
                if (!(rb.go is null) && rb.go.activeInHierarchy)
                {
                    rb.Step(dt);
                    if (!rb.isKinematic) Resolve(rb, solid);
                }

            List<Collider> live = Live();
            int n = live.Count;
            Bounds[] boxes = new Bounds[n];
            Rigidbody[] body = new Rigidbody[n];
            for (int i = 0; i < n; i++) { boxes[i] = live[i].bounds; body[i] = live[i].attachedRigidbody; }
            // sweep along x: only boxes whose x ranges overlap are compared
            int[] order = new int[n];
            for (int i = 0; i < n; i++) order[i] = i;
            Array.Sort(order, (p, q) => boxes[p].min.x.CompareTo(boxes[q].min.x));
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
            for (int oi = 0; oi < n; oi++)
            {
                int i = order[oi];
                for (int oj = oi + 1; oj < n && boxes[order[oj]].min.x <= boxes[i].max.x; oj++)
                {
                    int j = order[oj];
                    Collider a = live[i], b = live[j];
                    if (!a.isTrigger && !b.isTrigger || body[i] is null && body[j] is null || ReferenceEquals(body[i], body[j])) continue;
                    if (!boxes[i].Intersects(boxes[j]) || !Allowed(a, b)) continue;
                    var p = Pair(a, b);
                    now.Add(p);
                    if (!touching.Contains(p)) entered.Add(p);
                }
            }
            List<(Collider, Collider)> exited = new List<(Collider, Collider)>();
            HashSet<Collider> liveSet = new HashSet<Collider>(live);
            foreach (var p in touching)
                if (!now.Contains(p) && liveSet.Contains(p.Item1) && liveSet.Contains(p.Item2) && Interacts(p.Item1, p.Item2)) exited.Add(p);
            touching = now;
            foreach (var p in entered) { Send(p.Item1, p.Item2, "OnTriggerEnter"); Send(p.Item2, p.Item1, "OnTriggerEnter"); }
            foreach (var p in exited) { Send(p.Item1, p.Item2, "OnTriggerExit"); Send(p.Item2, p.Item1, "OnTriggerExit"); }
        }

        // Solid contact: each solid collider of the body (on its object or a child) that overlaps a solid
        // collider of something else, not ignored, moves the body out along the axis of least
        // penetration, and the body loses its velocity into that collider.
        static void Resolve(Rigidbody rb, List<Collider> solid)
        {
            foreach (Collider a in solid)
            {
                if (!ReferenceEquals(a.attachedRigidbody, rb)) continue;
                foreach (Collider b in solid)
                {
                    if (ReferenceEquals(b.attachedRigidbody, rb) || !Allowed(a, b)) continue;
                    Bounds p = a.bounds, q = b.bounds;
                    if (!p.Intersects(q)) continue;
                    // On each axis, the shorter way out of q: forward past its max or back past its min.
                    Vector3 up = q.max - p.min, down = q.min - p.max;
                    Vector3 o = new Vector3(up.x < -down.x ? up.x : down.x, up.y < -down.y ? up.y : down.y, up.z < -down.z ? up.z : down.z);
                    Vector3 v = rb.velocity;
                    if (Mathf.Abs(o.x) <= Mathf.Abs(o.y) && Mathf.Abs(o.x) <= Mathf.Abs(o.z)) { o.y = o.z = 0f; if (v.x * o.x < 0f) v.x = 0f; }
                    else if (Mathf.Abs(o.y) <= Mathf.Abs(o.z)) { o.x = o.z = 0f; if (v.y * o.y < 0f) v.y = 0f; }
                    else { o.x = o.y = 0f; if (v.z * o.z < 0f) v.z = 0f; }
                    rb.position += o;
                    rb.velocity = v;
                }
            }
        }

        // One a trigger, one with a rigidbody (on itself or a parent), not the same body, not ignored.
        static bool Interacts(Collider a, Collider b)
        {
            if (!a.isTrigger && !b.isTrigger) return false;
            Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
            return !(ra is null && rb is null || ReferenceEquals(ra, rb)) && Allowed(a, b);
        }

        static bool Allowed(Collider a, Collider b)
        {
            return !ignoredLayers[a.go.layer, b.go.layer] && !ignoredPairs.Contains(Pair(a, b));
        }

        // To every script of the collider's object and of its rigidbody's object, disabled ones too, as in the engine;
        // none once an earlier callback of the step has switched the collider off (disabled, or its object deactivated).
        static void Send(Collider self, Collider other, string message)
        {
            if (self.destroyed || !self.enabled || !self.go.activeInHierarchy) return;
            List<GameObject> targets = new List<GameObject> { self.go };
            Rigidbody body = self.attachedRigidbody;
            if (!(body is null) && !ReferenceEquals(body.go, self.go)) targets.Add(body.go);
            foreach (GameObject go in targets)
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed && go.activeInHierarchy) EngineHost.Call(mb, message, other);
        }

        internal static void Reset()
        {
            colliders.Clear(); bodies.Clear(); ignoredPairs.Clear(); touching.Clear();
            Array.Clear(ignoredLayers, 0, ignoredLayers.Length);
            gravity = new Vector3(0f, -9.81f, 0f);
        }
    }
}
