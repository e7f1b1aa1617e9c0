// Stand-in for Unity's physics: Collider, BoxCollider, SphereCollider, Rigidbody (data), Bounds, RaycastHit, Physics (triggers after each fixed step, Raycast, gravity).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center;
        public Vector3 extents;

        public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }

        public Vector3 size { get { return extents * 2f; } set { extents = value * 0.5f; } }
        public Vector3 min => center - extents;
        public Vector3 max => center + extents;
    }

    public abstract class Collider : Component
    {
        internal bool mEnabled = true;

        /// <summary>A disabled collider takes no part in triggers or raycasts; enabled again, its overlaps count as new.</summary>
        public bool enabled { get { return mEnabled; } set { mEnabled = value; } }
        public bool isTrigger;

        /// <summary>World axis-aligned bounds.</summary>
        public Bounds bounds
        {
            get
            {
                // The box is computed for every collider here, whereas Unity gives an empty box
                // when the collider is disabled or its object is inactive.
                WorldAabb(out Vector3 a, out Vector3 b);
                return new Bounds((a + b) * 0.5f, b - a);
            }
        }

        internal abstract void WorldAabb(out Vector3 min, out Vector3 max);

        // The last world box, kept while the transform and the shape are unchanged.
        int mBoxStamp = -1;
        Vector3 mBoxMin, mBoxMax, mShapeA, mShapeB;

        internal bool CachedBox(Vector3 shapeA, Vector3 shapeB, out Vector3 min, out Vector3 max)
        {
            min = mBoxMin;
            max = mBoxMax;
            return mBoxStamp == transform.WorldStamp && mShapeA.Equals(shapeA) && mShapeB.Equals(shapeB);
        }

        internal void StoreBox(Vector3 shapeA, Vector3 shapeB, Vector3 min, Vector3 max)
        {
            mBoxStamp = transform.WorldStamp;
            mShapeA = shapeA;
            mShapeB = shapeB;
            mBoxMin = min;
            mBoxMax = max;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>Min/max of the box's 8 corners in world space.</summary>
        internal override void WorldAabb(out Vector3 min, out Vector3 max)
        {
            if (CachedBox(center, size, out min, out max)) return;
            transform.WorldBox(center, size * 0.5f, out min, out max);
            StoreBox(center, size, min, max);
        }

        /// <summary>Distance along the (normalized) ray to where it enters the box, or -1.</summary>
        internal float Intersect(Vector3 origin, Vector3 dir)
        {
            Transform t = transform;
            Vector3 o = t.InverseTransformPoint(origin) - center, d = t.InverseTransformVector(dir), h = size * 0.5f;
            float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
            bool entered = false;
            for (int k = 0; k < 3; k++)
            {
                float ok = Physics.Axis(o, k), dk = Physics.Axis(d, k), hk = Math.Abs(Physics.Axis(h, k));
                if (Math.Abs(dk) < 1e-12f)
                {
                    if (ok < -hk || ok > hk) return -1f;
                    continue;
                }
                float t1 = (-hk - ok) / dk, t2 = (hk - ok) / dk;
                if (t1 > t2) (t1, t2) = (t2, t1);
                if (t1 > tMin) { tMin = t1; entered = true; }
                if (t2 < tMax) tMax = t2;
            }
            return !entered || tMin < 0f || tMin > tMax ? -1f : tMin;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        /// <summary>The sphere's world box: radius times the largest absolute lossy scale.</summary>
        internal override void WorldAabb(out Vector3 min, out Vector3 max)
        {
            Vector3 shape = new Vector3(radius, 0f, 0f);
            if (CachedBox(center, shape, out min, out max)) return;
            Vector3 s = transform.lossyScale, c = transform.TransformPoint(center);
            float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            Vector3 e = new Vector3(r, r, r);
            min = c - e;
            max = c + e;
            StoreBox(center, shape, min, max);
        }
    }

    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    /// <summary>Data only: forces change velocity, nothing is simulated.</summary>
    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
        public float mass = 1f;
        public Vector3 velocity;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            // Velocity changes at once here, even on a kinematic body, whereas Unity applies the
            // force during the next physics step and ignores it on a kinematic body.
            float m = mass > 0f ? mass : 1f;
            switch (mode)
            {
                case ForceMode.Force: velocity += force * (Time.fixedDeltaTime / m); break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / m; break;
                default: velocity += force; break;
            }
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        static HashSet<long> sPrevPairs = new HashSet<long>(), sPairs = new HashSet<long>();
        static readonly Dictionary<Type, bool> sReceives = new Dictionary<Type, bool>();

        /// <summary>Nearest enabled box collider of an active object on a layer in layerMask that the ray enters within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default(RaycastHit);
            Vector3 dir = direction.normalized;
            if (dir.sqrMagnitude == 0f) return false;
            float best = maxDistance;
            bool hit = false;
            foreach (Collider c in EngineHost.sColliders)
            {
                // Sphere colliders are skipped, so a ray never hits one here, unlike Unity's
                // Raycast.
                if (!(c is BoxCollider box) || !Live(c) || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float d = box.Intersect(origin, dir);
                if (d < 0f || d > best) continue;
                best = d;
                hit = true;
                hitInfo = new RaycastHit { collider = c, point = origin + dir * d, distance = d };
            }
            return hit;
        }

        static bool Live(Collider c) => !c.mDestroyed && c.mEnabled && c.gameObject.activeInHierarchy;

        /// <summary>Whether some script on the object has an OnTriggerEnter(Collider).</summary>
        static bool Receives(GameObject go)
        {
            foreach (Component c in go.mComponents)
            {
                if (!(c is MonoBehaviour)) continue;
                Type t = c.GetType();
                if (!sReceives.TryGetValue(t, out bool r)) sReceives[t] = r = EngineHost.FindMethod(t, "OnTriggerEnter", 1) != null;
                if (r) return true;
            }
            return false;
        }

        /// <summary>After a fixed step: pairs of live colliders whose world boxes newly overlap call OnTriggerEnter on both objects.
        /// Only objects with a receiver are tested against the rest (sorted on the widest axis, so a step stays cheap).</summary>
        internal static void Step()
        {
            // Neither isTrigger nor a Rigidbody is checked here, so any two overlapping colliders
            // raise OnTriggerEnter, whereas Unity needs one of them to be a trigger and one to
            // have a Rigidbody; OnTriggerStay and OnTriggerExit, which Unity also sends, never
            // come from here.
            var live = new List<Collider>();
            foreach (Collider c in EngineHost.sColliders) if (Live(c)) live.Add(c);
            int n = live.Count;
            var min = new Vector3[n];
            var max = new Vector3[n];
            var probes = new List<int>();
            Vector3 lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), hi = -lo;
            for (int i = 0; i < n; i++)
            {
                live[i].WorldAabb(out min[i], out max[i]);
                Vector3 m = (min[i] + max[i]) * 0.5f;
                lo = new Vector3(Math.Min(lo.x, m.x), Math.Min(lo.y, m.y), Math.Min(lo.z, m.z));
                hi = new Vector3(Math.Max(hi.x, m.x), Math.Max(hi.y, m.y), Math.Max(hi.z, m.z));
                if (Receives(live[i].gameObject)) probes.Add(i);
            }
            if (probes.Count == 0) { sPrevPairs.Clear(); return; }
            Vector3 spread = hi - lo;
            int ax = spread.x >= spread.y && spread.x >= spread.z ? 0 : spread.y >= spread.z ? 1 : 2;
            int[] order = new int[n];
            float[] keys = new float[n];
            for (int i = 0; i < n; i++) { order[i] = i; keys[i] = Axis(min[i], ax); }
            Array.Sort(keys, order);

            var events = new List<(Collider, Collider)>();
            foreach (int p in probes)
            {
                // Candidates: every collider whose min on the axis is below the probe's max.
                int end = UpperBound(keys, Axis(max[p], ax));
                for (int k = 0; k < end; k++)
                {
                    int q = order[k];
                    if (q == p || Axis(max[q], ax) <= Axis(min[p], ax) || ReferenceEquals(live[q].gameObject, live[p].gameObject)) continue;
                    if (min[p].x >= max[q].x || min[q].x >= max[p].x || min[p].y >= max[q].y || min[q].y >= max[p].y || min[p].z >= max[q].z || min[q].z >= max[p].z) continue;
                    if (!Touch(live[p], live[q])) continue;
                    int a = live[p].GetInstanceID(), b = live[q].GetInstanceID();
                    long key = a < b ? ((long)a << 32) | (uint)b : ((long)b << 32) | (uint)a;
                    if (sPairs.Add(key) && !sPrevPairs.Contains(key)) events.Add((live[p], live[q]));
                }
            }
            (sPrevPairs, sPairs) = (sPairs, sPrevPairs);
            sPairs.Clear();

            // Because these calls go through CallScripts, disabled scripts get no OnTriggerEnter,
            // whereas Unity sends trigger messages to disabled scripts as well.
            foreach (var (a, b) in events)
            {
                // A collider that an earlier callback of this step turned off or destroyed takes no further part.
                if (Live(a) && Live(b)) a.gameObject.CallScripts("OnTriggerEnter", b);
                if (Live(a) && Live(b)) b.gameObject.CallScripts("OnTriggerEnter", a);
            }
        }

        /// <summary>Exact test once the world AABBs overlap: boxes as oriented boxes, spheres as spheres.</summary>
        static bool Touch(Collider a, Collider b)
        {
            if (a is SphereCollider sa && b is SphereCollider sb)
            {
                Sphere(sa, out Vector3 ca, out float ra);
                Sphere(sb, out Vector3 cb, out float rb);
                return (ca - cb).sqrMagnitude < (ra + rb) * (ra + rb);
            }
            if (a is SphereCollider s1) return SphereBox(s1, (BoxCollider)b);
            if (b is SphereCollider s2) return SphereBox(s2, (BoxCollider)a);
            Box((BoxCollider)a, out Vector3 c1, out Vector3[] e1);
            Box((BoxCollider)b, out Vector3 c2, out Vector3[] e2);
            var axes = new List<Vector3>();
            for (int i = 0; i < 3; i++)
            {
                axes.Add(Vector3.Cross(e1[(i + 1) % 3], e1[(i + 2) % 3]));
                axes.Add(Vector3.Cross(e2[(i + 1) % 3], e2[(i + 2) % 3]));
                for (int j = 0; j < 3; j++) axes.Add(Vector3.Cross(e1[i], e2[j]));
            }
            foreach (Vector3 n in axes)
            {
                if (n.sqrMagnitude < 1e-12f) continue;
                float r = 0f;
                for (int k = 0; k < 3; k++) r += Math.Abs(Vector3.Dot(n, e1[k])) + Math.Abs(Vector3.Dot(n, e2[k]));
                if (Math.Abs(Vector3.Dot(n, c2 - c1)) >= r) return false;
            }
            return true;
        }

        static bool SphereBox(SphereCollider s, BoxCollider b)
        {
            Sphere(s, out Vector3 c, out float r);
            Box(b, out Vector3 cb, out Vector3[] e);
            Vector3 d = c - cb, closest = cb;
            foreach (Vector3 edge in e)
            {
                float len = edge.magnitude;
                if (len < 1e-6f) continue;
                Vector3 axis = edge / len;
                closest += axis * Math.Max(-len, Math.Min(len, Vector3.Dot(d, axis)));
            }
            return (c - closest).sqrMagnitude < r * r;
        }

        static void Sphere(SphereCollider s, out Vector3 c, out float r)
        {
            Vector3 l = s.transform.lossyScale;
            c = s.transform.TransformPoint(s.center);
            r = s.radius * Math.Max(Math.Abs(l.x), Math.Max(Math.Abs(l.y), Math.Abs(l.z)));
        }

        /// <summary>World centre and the three half-edge vectors of a box collider.</summary>
        static void Box(BoxCollider b, out Vector3 c, out Vector3[] e)
        {
            Transform t = b.transform;
            Vector3 h = b.size * 0.5f;
            c = t.TransformPoint(b.center);
            e = new[] { t.TransformVector(new Vector3(h.x, 0f, 0f)), t.TransformVector(new Vector3(0f, h.y, 0f)), t.TransformVector(new Vector3(0f, 0f, h.z)) };
        }

        internal static float Axis(Vector3 v, int k) => k == 0 ? v.x : k == 1 ? v.y : v.z;

        static int UpperBound(float[] keys, float value)
        {
            int lo = 0, hi = keys.Length;
            while (lo < hi)
            {
                int mid = (lo + hi) >> 1;
                if (keys[mid] < value) lo = mid + 1; else hi = mid;
            }
            return lo;
        }

        internal static void Reset()
        {
            sPrevPairs.Clear();
            sPairs.Clear();
            gravity = new Vector3(0f, -9.81f, 0f);
        }
    }
}
