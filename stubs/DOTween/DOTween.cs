// Stand-in for DOTween (DG.Tweening): the tweens the game uses, run by a hidden "[DOTween]" object on the engine's clock.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>Easing curves. Unset means the default, OutQuad, as in DOTween.</summary>
    public enum Ease
    {
        Unset, Linear,
        InSine, OutSine, InOutSine,
        InQuad, OutQuad, InOutQuad,
        InCubic, OutCubic, InOutCubic,
        InBack, OutBack, InOutBack,
        Flash
    }

    public enum LoopType { Restart, Yoyo, Incremental }

    /// <summary>Fast takes the shortest way to the end angles; FastBeyond360 goes the full way (e.g. 0 to 360).</summary>
    public enum RotateMode { Fast, FastBeyond360 }

    public enum PathType { Linear, CatmullRom }

    /// <summary>Only matters for look-at orientation, which is not used: every mode moves the same.</summary>
    public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }

    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>
    /// One running animation. It starts on the first update after it was created (after its delay), reading
    /// its start value then; it advances by Time.deltaTime, or Time.unscaledDeltaTime after SetUpdate(true).
    /// </summary>
    public abstract class Tween
    {
        internal object mId;
        internal UnityEngine.Object mTarget;
        internal bool mHasTarget;
        internal float mDuration;
        internal float mDelay;
        internal float mDelayElapsed;
        internal float mElapsed;
        internal int mLoops = 1;
        internal LoopType mLoopType = LoopType.Restart;
        internal Ease mEase = Ease.OutQuad;
        internal float mOvershoot = 1.70158f;
        internal bool mIndependentUpdate;
        internal bool mActive = true;
        internal bool mPlaying = true;
        internal bool mStarted;
        internal TweenCallback mOnComplete;

        /// <summary>Reads the start value.</summary>
        internal abstract void Startup();

        /// <summary>Sets the target to eased progress e (0..1, may overshoot) after k incremental loops.</summary>
        internal abstract void Apply(float e, int k);

        /// <summary>Stops the tween for good; with complete = true it first jumps to its end and calls OnComplete.</summary>
        public void Kill(bool complete = false)
        {
            if (!mActive)
            {
                return;
            }
            if (complete && TargetAlive())
            {
                if (Safe(() =>
                {
                    if (!mStarted)
                    {
                        mStarted = true;
                        Startup();
                    }
                    GotoEnd();
                }))
                {
                    mActive = false;
                    mOnComplete?.Invoke();
                }
            }
            mActive = false;
            DOTween.Prune();
        }

        internal bool TargetAlive()
        {
            return !mHasTarget || mTarget != null;
        }

        internal bool Matches(object idOrTarget)
        {
            if (idOrTarget == null)
            {
                return false;
            }
            if (mHasTarget && ReferenceEquals(mTarget, idOrTarget))
            {
                return true;
            }
            return mId != null && mId.Equals(idOrTarget);
        }

        /// <summary>Advances by dt seconds; returns true when the tween just completed (OnComplete is then due).</summary>
        internal bool Advance(float dt)
        {
            if (!TargetAlive())
            {
                mActive = false;
                return false;
            }
            if (!mStarted)
            {
                mDelayElapsed += dt;
                if (mDelayElapsed < mDelay)
                {
                    return false;
                }
                dt = mDelayElapsed - mDelay;
                mStarted = true;
                if (!Safe(Startup))
                {
                    return false;
                }
            }
            mElapsed += dt;
            bool done = mDuration <= 0 || (mLoops > 0 && mElapsed >= mDuration * mLoops);
            if (!Safe(() =>
            {
                if (done)
                {
                    GotoEnd();
                }
                else
                {
                    Goto(mElapsed);
                }
            }))
            {
                return false;
            }
            if (done)
            {
                mActive = false;
            }
            return done;
        }

        /// <summary>Runs a value step; a failing one (e.g. its target is gone) kills the tween silently.</summary>
        bool Safe(Action step)
        {
            try
            {
                step();
                return true;
            }
            catch (Exception)
            {
                mActive = false;
                return false;
            }
        }

        void GotoEnd()
        {
            int loops = mLoops > 0 ? mLoops : 1;
            ApplyAt(loops - 1, 1f);
        }

        void Goto(float time)
        {
            int k = (int)(time / mDuration);
            float f = (time - k * mDuration) / mDuration;
            ApplyAt(k, Mathf.Clamp01(f));
        }

        void ApplyAt(int loop, float f)
        {
            bool backwards = mLoopType == LoopType.Yoyo && loop % 2 == 1;
            float e = Evaluate(backwards ? 1f - f : f);
            Apply(e, mLoopType == LoopType.Incremental ? loop : 0);
        }

        float Evaluate(float t)
        {
            float s = mOvershoot;
            switch (mEase)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - Mathf.Cos(t * Mathf.PI / 2f);
                case Ease.OutSine: return Mathf.Sin(t * Mathf.PI / 2f);
                case Ease.InOutSine: return (1f - Mathf.Cos(Mathf.PI * t)) / 2f;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
                case Ease.InOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - 4f * (1f - t) * (1f - t) * (1f - t);
                case Ease.InBack: return t * t * ((s + 1f) * t - s);
                case Ease.OutBack: { float u = t - 1f; return u * u * ((s + 1f) * u + s) + 1f; }
                case Ease.InOutBack:
                {
                    float s2 = s * 1.525f;
                    if (t < 0.5f)
                    {
                        float u = 2f * t;
                        return u * u * ((s2 + 1f) * u - s2) / 2f;
                    }
                    float v = 2f * t - 2f;
                    return (v * v * ((s2 + 1f) * v + s2) + 2f) / 2f;
                }
                case Ease.Flash:
                {
                    // overshoot = number of flashes: each flash goes start -> end -> start;
                    // an odd count ends on the end value, an even count back on the start value.
                    int n = Mathf.Max(1, Mathf.RoundToInt(s));
                    return Mathf.Abs(Mathf.Sin(t * n * Mathf.PI / 2f));
                }
                default: // Unset, OutQuad
                    return 1f - (1f - t) * (1f - t);
            }
        }
    }

    /// <summary>A tween of one value (DOTween's Tweener).</summary>
    public abstract class Tweener : Tween
    {
    }

    /// <summary>Tweens a value through a getter and a setter by interpolation from start to end.</summary>
    internal sealed class ValueTweener<T> : Tweener
    {
        readonly Func<T> mGet;
        readonly Action<T> mSet;
        readonly Func<T, T, float, T> mLerp;
        readonly Func<T, T, T> mFixEnd;
        T mEnd;
        T mStart;

        internal ValueTweener(Func<T> get, Action<T> set, T end, Func<T, T, float, T> lerp, Func<T, T, T> fixEnd = null)
        {
            mGet = get;
            mSet = set;
            mEnd = end;
            mLerp = lerp;
            mFixEnd = fixEnd;
        }

        internal override void Startup()
        {
            mStart = mGet();
            if (mFixEnd != null)
            {
                mEnd = mFixEnd(mStart, mEnd);
            }
        }

        internal override void Apply(float e, int k)
        {
            mSet(mLerp(mStart, mEnd, k + e));
        }
    }

    /// <summary>Moves (local or world) position to an end point with numJumps vertical arcs of height power.</summary>
    internal sealed class JumpTweener : Tweener
    {
        readonly Transform mTransform;
        readonly bool mLocal;
        readonly Vector3 mEnd;
        readonly float mPower;
        readonly int mJumps;
        Vector3 mStart;

        internal JumpTweener(Transform transform, bool local, Vector3 end, float power, int jumps)
        {
            mTransform = transform;
            mLocal = local;
            mEnd = end;
            mPower = power;
            mJumps = Mathf.Max(1, jumps);
        }

        internal override void Startup()
        {
            mStart = mLocal ? mTransform.localPosition : mTransform.position;
        }

        internal override void Apply(float e, int k)
        {
            Vector3 p = Lerp.V3(mStart, mEnd, k + e);
            float x = Mathf.Clamp01(e) * mJumps;
            float f = x - (float)Math.Floor(x);
            p = new Vector3(p.x, p.y + mPower * 4f * f * (1f - f), p.z);
            if (mLocal)
            {
                mTransform.localPosition = p;
            }
            else
            {
                mTransform.position = p;
            }
        }
    }

    /// <summary>Adds a moving offset to localPosition, so it combines with other moves of the same transform.</summary>
    internal sealed class BlendableMoveTweener : Tweener
    {
        readonly Transform mTransform;
        readonly Vector3 mBy;
        Vector3 mApplied;

        internal BlendableMoveTweener(Transform transform, Vector3 by)
        {
            mTransform = transform;
            mBy = by;
        }

        internal override void Startup()
        {
            mApplied = new Vector3(0f, 0f, 0f);
        }

        internal override void Apply(float e, int k)
        {
            Vector3 now = Lerp.V3(new Vector3(0f, 0f, 0f), mBy, k + e);
            Vector3 p = mTransform.localPosition;
            mTransform.localPosition = new Vector3(p.x + now.x - mApplied.x, p.y + now.y - mApplied.y, p.z + now.z - mApplied.z);
            mApplied = now;
        }
    }

    /// <summary>Moves at constant speed along the current position followed by the waypoints (straight or Catmull-Rom).</summary>
    internal sealed class PathTweener : Tweener
    {
        readonly Transform mTransform;
        readonly bool mLocal;
        readonly Vector3[] mWaypoints;
        readonly PathType mType;
        readonly int mResolution;
        readonly List<Vector3> mPoints = new List<Vector3>();
        readonly List<float> mLengths = new List<float>();

        internal PathTweener(Transform transform, bool local, Vector3[] waypoints, PathType type, int resolution)
        {
            mTransform = transform;
            mLocal = local;
            mWaypoints = waypoints == null ? new Vector3[0] : (Vector3[])waypoints.Clone();
            mType = type;
            mResolution = Mathf.Max(1, resolution);
        }

        internal override void Startup()
        {
            List<Vector3> nodes = new List<Vector3> { mLocal ? mTransform.localPosition : mTransform.position };
            nodes.AddRange(mWaypoints);
            mPoints.Clear();
            mPoints.Add(nodes[0]);
            for (int i = 0; i + 1 < nodes.Count; i++)
            {
                if (mType == PathType.Linear)
                {
                    mPoints.Add(nodes[i + 1]);
                    continue;
                }
                Vector3 p0 = nodes[Math.Max(i - 1, 0)];
                Vector3 p1 = nodes[i];
                Vector3 p2 = nodes[i + 1];
                Vector3 p3 = nodes[Math.Min(i + 2, nodes.Count - 1)];
                for (int s = 1; s <= mResolution; s++)
                {
                    mPoints.Add(CatmullRom(p0, p1, p2, p3, (float)s / mResolution));
                }
            }
            mLengths.Clear();
            float total = 0f;
            mLengths.Add(0f);
            for (int i = 1; i < mPoints.Count; i++)
            {
                total += Distance(mPoints[i - 1], mPoints[i]);
                mLengths.Add(total);
            }
        }

        internal override void Apply(float e, int k)
        {
            Vector3 p = At(Mathf.Clamp01(e));
            if (k != 0)
            {
                Vector3 d = Lerp.V3(new Vector3(0f, 0f, 0f), Lerp.Sub(mPoints[mPoints.Count - 1], mPoints[0]), k);
                p = new Vector3(p.x + d.x, p.y + d.y, p.z + d.z);
            }
            if (mLocal)
            {
                mTransform.localPosition = p;
            }
            else
            {
                mTransform.position = p;
            }
        }

        Vector3 At(float e)
        {
            float total = mLengths[mLengths.Count - 1];
            if (mPoints.Count == 1 || total <= 0f)
            {
                return mPoints[mPoints.Count - 1];
            }
            float d = e * total;
            for (int i = 1; i < mPoints.Count; i++)
            {
                if (d <= mLengths[i] || i == mPoints.Count - 1)
                {
                    float seg = mLengths[i] - mLengths[i - 1];
                    float t = seg > 0f ? (d - mLengths[i - 1]) / seg : 1f;
                    return Lerp.V3(mPoints[i - 1], mPoints[i], Mathf.Clamp01(t));
                }
            }
            return mPoints[mPoints.Count - 1];
        }

        static Vector3 CatmullRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
        {
            float t2 = t * t;
            float t3 = t2 * t;
            return new Vector3(
                Cr(p0.x, p1.x, p2.x, p3.x, t, t2, t3),
                Cr(p0.y, p1.y, p2.y, p3.y, t, t2, t3),
                Cr(p0.z, p1.z, p2.z, p3.z, t, t2, t3));
        }

        static float Cr(float a, float b, float c, float d, float t, float t2, float t3)
        {
            return 0.5f * (2f * b + (c - a) * t + (2f * a - 5f * b + 4f * c - d) * t2 + (3f * b - a - 3f * c + d) * t3);
        }

        static float Distance(Vector3 a, Vector3 b)
        {
            float x = b.x - a.x, y = b.y - a.y, z = b.z - a.z;
            return Mathf.Sqrt(x * x + y * y + z * z);
        }
    }

    internal static class Lerp
    {
        internal static float F(float a, float b, float t)
        {
            return a + (b - a) * t;
        }

        internal static Vector3 V3(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(F(a.x, b.x, t), F(a.y, b.y, t), F(a.z, b.z, t));
        }

        internal static Vector3 Sub(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        internal static Color C(Color a, Color b, float t)
        {
            return new Color(F(a.r, b.r, t), F(a.g, b.g, t), F(a.b, b.b, t), F(a.a, b.a, t));
        }

        /// <summary>Moves each end angle to within 180 degrees of the start angle (shortest way).</summary>
        internal static Vector3 Shortest(Vector3 start, Vector3 end)
        {
            return new Vector3(start.x + Delta(start.x, end.x), start.y + Delta(start.y, end.y), start.z + Delta(start.z, end.z));
        }

        static float Delta(float from, float to)
        {
            float d = (to - from) % 360f;
            if (d > 180f)
            {
                d -= 360f;
            }
            else if (d < -180f)
            {
                d += 360f;
            }
            return d;
        }
    }

    /// <summary>The hidden object whose Update drives every tween.</summary>
    internal sealed class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Step(Time.deltaTime, Time.unscaledDeltaTime);
        }
    }

    /// <summary>Global control of tweens and DOTween.To.</summary>
    public static class DOTween
    {
        static readonly List<Tween> sTweens = new List<Tween>();
        static DOTweenComponent sRunner;
        static bool sStepping;

        /// <summary>Tweens a float through getter and setter to endValue.</summary>
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(new ValueTweener<float>(() => getter(), x => setter(x), endValue, Lerp.F), null, duration);
        }

        /// <summary>Pauses the tweens with this id (or this target); returns how many.</summary>
        public static int Pause(object targetOrId)
        {
            int n = 0;
            foreach (Tween t in sTweens)
            {
                if (t.mActive && t.mPlaying && t.Matches(targetOrId))
                {
                    t.mPlaying = false;
                    n++;
                }
            }
            return n;
        }

        /// <summary>Pauses every tween; returns how many.</summary>
        public static int PauseAll()
        {
            int n = 0;
            foreach (Tween t in sTweens)
            {
                if (t.mActive && t.mPlaying)
                {
                    t.mPlaying = false;
                    n++;
                }
            }
            return n;
        }

        /// <summary>Kills the tweens with this id (or this target); returns how many.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in sTweens.ToArray())
            {
                if (t.mActive && t.Matches(targetOrId))
                {
                    t.Kill(complete);
                    n++;
                }
            }
            Prune();
            return n;
        }

        /// <summary>Kills every tween; returns how many.</summary>
        public static int KillAll(bool complete = false)
        {
            int n = 0;
            foreach (Tween t in sTweens.ToArray())
            {
                if (t.mActive)
                {
                    t.Kill(complete);
                    n++;
                }
            }
            Prune();
            return n;
        }

        internal static T Add<T>(T tween, UnityEngine.Object target, float duration) where T : Tween
        {
            if (sRunner == null)
            {
                // First tween, or the engine was reset and took the old runner with it: forget old tweens.
                sTweens.Clear();
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                sRunner = go.AddComponent<DOTweenComponent>();
            }
            tween.mTarget = target;
            tween.mHasTarget = !ReferenceEquals(target, null);
            tween.mDuration = duration;
            sTweens.Add(tween);
            return tween;
        }

        /// <summary>One frame: advances the tweens that existed when it began; tweens made meanwhile start next frame.</summary>
        internal static void Step(float deltaTime, float unscaledDeltaTime)
        {
            ExceptionDispatchInfo failure = null;
            int count = sTweens.Count;
            sStepping = true;
            try
            {
                for (int i = 0; i < count; i++)
                {
                    Tween t = sTweens[i];
                    if (!t.mActive || !t.mPlaying)
                    {
                        continue;
                    }
                    if (t.Advance(t.mIndependentUpdate ? unscaledDeltaTime : deltaTime) && t.mOnComplete != null)
                    {
                        try
                        {
                            t.mOnComplete();
                        }
                        catch (Exception e)
                        {
                            // Keep going so the other tweens stay in step; report the first failure after the frame.
                            failure = failure ?? ExceptionDispatchInfo.Capture(e);
                        }
                    }
                }
            }
            finally
            {
                sStepping = false;
                Prune();
            }
            failure?.Throw();
        }

        internal static void Prune()
        {
            if (!sStepping)
            {
                sTweens.RemoveAll(t => !t.mActive);
            }
        }
    }

    /// <summary>Settings chained on a tween (DOTween's TweenSettingsExtensions).</summary>
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.mEase = ease;
            return t;
        }

        /// <summary>overshoot: the Back curves' overshoot, or the number of flashes for Flash.</summary>
        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween
        {
            t.mEase = ease;
            t.mOvershoot = overshoot;
            return t;
        }

        /// <summary>loops: -1 repeats without end.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.mLoops = loops < 0 ? -1 : Math.Max(1, loops);
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.mLoopType = loopType;
            return t.SetLoops(loops);
        }

        public static T SetId<T>(this T t, object id) where T : Tween
        {
            t.mId = id;
            return t;
        }

        /// <summary>Seconds to wait before the tween starts; the start value is read after it.</summary>
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.mDelay = delay;
            return t;
        }

        /// <summary>isIndependentUpdate: run on unscaled time, so the tween also runs while Time.timeScale is 0.</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.mIndependentUpdate = isIndependentUpdate;
            return t;
        }

        /// <summary>Called once when a finite tween reaches its end (not when it is killed).</summary>
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.mOnComplete = action;
            return t;
        }
    }

    /// <summary>DO* shortcuts on Unity objects (DOTween's ShortcutExtensions).</summary>
    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(new ValueTweener<Vector3>(() => target.localScale, v => target.localScale = v, endValue, Lerp.V3), target, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(new ValueTweener<Vector3>(() => target.position, v => target.position = v, endValue, Lerp.V3), target, duration);
        }

        /// <summary>Tweens localPosition.x only; the other axes stay free for other tweens.</summary>
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return DOTween.Add(new ValueTweener<float>(() => target.localPosition.x, x =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(x, p.y, p.z);
            }, endValue, Lerp.F), target, duration);
        }

        /// <summary>Tweens localPosition.y only; the other axes stay free for other tweens.</summary>
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.Add(new ValueTweener<float>(() => target.localPosition.y, y =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(p.x, y, p.z);
            }, endValue, Lerp.F), target, duration);
        }

        /// <summary>Tweens localEulerAngles to endValue (Fast: the shortest way; FastBeyond360: the full way).</summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Func<Vector3, Vector3, Vector3> fixEnd = mode == RotateMode.Fast ? Lerp.Shortest : (Func<Vector3, Vector3, Vector3>)null;
            return DOTween.Add(new ValueTweener<Vector3>(() => target.localEulerAngles, v => target.localRotation = Quaternion.Euler(v), endValue, Lerp.V3, fixEnd), target, duration);
        }

        /// <summary>Moves in world space from the current position through the waypoints.</summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10)
        {
            return DOTween.Add(new PathTweener(target, false, path, pathType, resolution), target, duration);
        }

        /// <summary>Moves in local space from the current local position through the waypoints.</summary>
        public static Tweener DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10)
        {
            return DOTween.Add(new PathTweener(target, true, path, pathType, resolution), target, duration);
        }

        /// <summary>Moves to endValue in world space with numJumps arcs jumpPower high.</summary>
        public static Tweener DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            return DOTween.Add(new JumpTweener(target, false, endValue, jumpPower, numJumps), target, duration);
        }

        /// <summary>Moves to endValue in local space with numJumps arcs jumpPower high.</summary>
        public static Tweener DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            return DOTween.Add(new JumpTweener(target, true, endValue, jumpPower, numJumps), target, duration);
        }

        /// <summary>Moves localPosition by byValue, adding to whatever else moves the transform.</summary>
        public static Tweener DOBlendableLocalMoveBy(this Transform target, Vector3 byValue, float duration)
        {
            return DOTween.Add(new BlendableMoveTweener(target, byValue), target, duration);
        }

        public static Tweener DOColor(this Material target, Color endValue, float duration)
        {
            return DOTween.Add(new ValueTweener<Color>(() => target.color, c => target.color = c, endValue, Lerp.C), target, duration);
        }

        public static Tweener DOColor(this UnityEngine.UI.Image target, Color endValue, float duration)
        {
            return DOTween.Add(new ValueTweener<Color>(() => target.color, c => target.color = c, endValue, Lerp.C), target, duration);
        }
    }
}
