// Stand-in for Unity's Transform: parent/child hierarchy with full TRS math, plus the internal rotationOrder/GetLocalEulerAngles read by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum Space { World = 0, Self = 1 }

    /// <summary>Unity's internal euler order enum (the Inspector uses OrderZXY).</summary>
    internal enum RotationOrder { OrderXYZ, OrderXZY, OrderYZX, OrderYXZ, OrderZXY, OrderZYX }

    public class Transform : Component, IEnumerable
    {
        internal Transform mParent;
        internal readonly List<Transform> mChildren = new List<Transform>();
        Vector3 mLocalPosition;
        Quaternion mLocalRotation = Quaternion.identity;
        Vector3 mLocalScale = Vector3.one;
        /// <summary>The euler angles last given to localEulerAngles (what the Inspector shows) while the rotation still matches them.</summary>
        bool mHasHint;
        Vector3 mHint;

        // World values are cached: sVersion counts changes anywhere, mLocalStamp is the count at this transform's last change,
        // mWorldStamp the newest stamp along the parent chain when the world values were computed.
        static int sVersion;
        int mLocalStamp, mCacheVersion = -1, mWorldStamp = -1;
        Vector3 mWorldPosition, mLossy;
        Quaternion mWorldRotation;
        M3 mWorld;

        internal Transform() { }

        // ---- local -----------------------------------------------------------------------------------------------------------

        public Vector3 localPosition { get { return mLocalPosition; } set { mLocalPosition = value; Touch(); } }
        public Quaternion localRotation { get { return mLocalRotation; } set { mLocalRotation = value; mHasHint = false; Touch(); } }
        public Vector3 localScale { get { return mLocalScale; } set { mLocalScale = value; Touch(); } }

        void Touch() { mLocalStamp = ++sVersion; }

        public Vector3 localEulerAngles
        {
            get { return mLocalRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); mHasHint = true; mHint = value; }
        }

        internal RotationOrder rotationOrder { get; set; } = RotationOrder.OrderZXY;

        /// <summary>The local rotation as the Inspector shows it: each angle in -180..180.</summary>
        internal Vector3 GetLocalEulerAngles(RotationOrder order)
        {
            // The order argument and rotationOrder are ignored in this stub, so every result uses
            // the Z, X, Y order. Unity converts the rotation using the order it is given.
            Vector3 e = mHasHint ? mHint : mLocalRotation.eulerAngles;
            return new Vector3(Signed(e.x), Signed(e.y), Signed(e.z));
        }

        static float Signed(float a)
        {
            a %= 360f;
            if (a > 180f) a -= 360f;
            else if (a <= -180f) a += 360f;
            return a;
        }

        internal void CopyLocal(Transform src)
        {
            mLocalPosition = src.mLocalPosition;
            mLocalRotation = src.mLocalRotation;
            mLocalScale = src.mLocalScale;
            mHasHint = src.mHasHint;
            mHint = src.mHint;
            Touch();
        }

        // ---- world -----------------------------------------------------------------------------------------------------------

        /// <summary>Changes whenever this transform's world values change.</summary>
        internal int WorldStamp { get { Ensure(); return mWorldStamp; } }

        void Ensure()
        {
            if (mCacheVersion == sVersion) return;
            mCacheVersion = sVersion;
            int stamp = mLocalStamp;
            if (mParent is not null)
            {
                mParent.Ensure();
                stamp = Math.Max(stamp, mParent.mWorldStamp);
            }
            if (stamp == mWorldStamp) return;
            mWorldStamp = stamp;
            M3 local = M3.TRS(mLocalRotation, mLocalScale);
            if (mParent is null)
            {
                mWorld = local;
                mWorldPosition = mLocalPosition;
                mWorldRotation = mLocalRotation;
                mLossy = mLocalScale;
            }
            else
            {
                mParent.Ensure();
                mWorld = mParent.mWorld * local;
                mWorldPosition = mParent.mWorld * mLocalPosition + mParent.mWorldPosition;
                mWorldRotation = mParent.mWorldRotation * mLocalRotation;
                mLossy = new Vector3(mParent.mLossy.x * mLocalScale.x, mParent.mLossy.y * mLocalScale.y, mParent.mLossy.z * mLocalScale.z);
            }
        }

        public Vector3 position
        {
            get { Ensure(); return mWorldPosition; }
            set { localPosition = mParent is null ? value : mParent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { Ensure(); return mWorldRotation; }
            set { localRotation = mParent is null ? value : Quaternion.Inverse(mParent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        /// <summary>Product of the local scales up the hierarchy (exact without rotated non-uniform scale).</summary>
        public Vector3 lossyScale { get { Ensure(); return mLossy; } }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Vector3 TransformPoint(Vector3 p) { Ensure(); return mWorld * p + mWorldPosition; }
        public Vector3 InverseTransformPoint(Vector3 p) { Ensure(); return mWorld.Inverse() * (p - mWorldPosition); }
        /// <summary>World axis-aligned box of the local box center ± half (same as the min/max of its 8 transformed corners).</summary>
        internal void WorldBox(Vector3 center, Vector3 half, out Vector3 min, out Vector3 max)
        {
            Ensure();
            Vector3 c = mWorld * center + mWorldPosition;
            Vector3 e = mWorld.AbsTimes(half);
            min = c - e;
            max = c + e;
        }

        public Vector3 TransformDirection(Vector3 d) => rotation * d;
        /// <summary>Vector with rotation and scale, no position.</summary>
        public Vector3 TransformVector(Vector3 v) { Ensure(); return mWorld * v; }
        /// <summary>Direction with scale: the inverse of the world matrix's linear part.</summary>
        internal Vector3 InverseTransformVector(Vector3 v) { Ensure(); return mWorld.Inverse() * v; }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            position += relativeTo == Space.Self ? TransformDirection(translation) : translation;
        }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRotation = mLocalRotation * q;
            else rotation = q * rotation;
        }

        public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.Self) localRotation = mLocalRotation * Quaternion.AngleAxis(angle, axis);
            else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        // ---- hierarchy -------------------------------------------------------------------------------------------------------

        public Transform parent { get { return mParent; } set { SetParent(value, true); } }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.mParent is not null) t = t.mParent;
                return t;
            }
        }

        public int childCount => mChildren.Count;
        /// <summary>
        /// An index outside 0..childCount-1 throws the List's ArgumentOutOfRangeException here,
        /// where Unity throws a UnityException ("Transform child out of bounds").
        /// </summary>
        public Transform GetChild(int index) => mChildren[index];

        public void SetParent(Transform p) { SetParent(p, true); }

        /// <summary>Re-parents; with worldPositionStays the world pose is kept, else the local values. Activation changes call OnEnable/OnDisable.</summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, mParent)) return;
            for (Transform t = p; t is not null; t = t.mParent)
                if (ReferenceEquals(t, this)) { Debug.LogError("Cannot make '" + name + "' a child of its own descendant"); return; }
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            bool was = gameObject.activeInHierarchy;
            SceneData scene = root.gameObject.mScene;
            RawSetParent(p);
            if (p is null) gameObject.mScene = scene;
            if (worldPositionStays)
            {
                rotation = wr;
                position = wp;
                if (p is not null)
                {
                    Vector3 ps = p.lossyScale;
                    ws = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
                }
                localScale = ws;
            }
            EngineHost.ActivationChanged(gameObject, was);
        }

        static float Div(float a, float b) => b == 0f ? a : a / b;

        /// <summary>Moves this transform under p, keeping its local values and calling nothing.</summary>
        internal void RawSetParent(Transform p)
        {
            if (mParent is not null) mParent.mChildren.RemoveAt(mParent.mChildren.FindIndex(c => ReferenceEquals(c, this)));
            mParent = p;
            p?.mChildren.Add(this);
            Touch();
        }

        /// <summary>A descendant by relative path ("A/B"), inactive ones included.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (Transform c in t.mChildren) if (c.gameObject.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public IEnumerator GetEnumerator() => mChildren.ToArray().GetEnumerator();

        /// <summary>3x3 matrix: rotation times scale.</summary>
        struct M3
        {
            float a, b, c, d, e, f, g, h, i;

            public static M3 TRS(Quaternion q, Vector3 s)
            {
                float x = q.x, y = q.y, z = q.z, w = q.w;
                float n = x * x + y * y + z * z + w * w;
                float k = n > 0f ? 2f / n : 0f;
                return new M3
                {
                    a = (1f - k * (y * y + z * z)) * s.x, b = k * (x * y - w * z) * s.y, c = k * (x * z + w * y) * s.z,
                    d = k * (x * y + w * z) * s.x, e = (1f - k * (x * x + z * z)) * s.y, f = k * (y * z - w * x) * s.z,
                    g = k * (x * z - w * y) * s.x, h = k * (y * z + w * x) * s.y, i = (1f - k * (x * x + y * y)) * s.z,
                };
            }

            public static M3 operator *(M3 m, M3 n) => new M3
            {
                a = m.a * n.a + m.b * n.d + m.c * n.g, b = m.a * n.b + m.b * n.e + m.c * n.h, c = m.a * n.c + m.b * n.f + m.c * n.i,
                d = m.d * n.a + m.e * n.d + m.f * n.g, e = m.d * n.b + m.e * n.e + m.f * n.h, f = m.d * n.c + m.e * n.f + m.f * n.i,
                g = m.g * n.a + m.h * n.d + m.i * n.g, h = m.g * n.b + m.h * n.e + m.i * n.h, i = m.g * n.c + m.h * n.f + m.i * n.i,
            };

            public static Vector3 operator *(M3 m, Vector3 v) =>
                new Vector3(m.a * v.x + m.b * v.y + m.c * v.z, m.d * v.x + m.e * v.y + m.f * v.z, m.g * v.x + m.h * v.y + m.i * v.z);

            public Vector3 AbsTimes(Vector3 v) => new Vector3(
                Math.Abs(a * v.x) + Math.Abs(b * v.y) + Math.Abs(c * v.z),
                Math.Abs(d * v.x) + Math.Abs(e * v.y) + Math.Abs(f * v.z),
                Math.Abs(g * v.x) + Math.Abs(h * v.y) + Math.Abs(i * v.z));

            /// <summary>The inverse (zero for a singular matrix, e.g. a zero scale).</summary>
            public M3 Inverse()
            {
                float ca = e * i - f * h, cb = f * g - d * i, cc = d * h - e * g;
                float det = a * ca + b * cb + c * cc;
                if (Math.Abs(det) < 1e-12f) return new M3();
                float r = 1f / det;
                return new M3
                {
                    a = ca * r, b = (c * h - b * i) * r, c = (b * f - c * e) * r,
                    d = cb * r, e = (a * i - c * g) * r, f = (c * d - a * f) * r,
                    g = cc * r, h = (b * g - a * h) * r, i = (a * e - b * d) * r,
                };
            }
        }
    }
}
