// Stand-in for Unity's MonoBehaviour: lifecycle state, coroutines, Invoke/InvokeRepeating and print.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps lifecycle flags on each behaviour so that Awake, OnEnable and OnDisable reach the
    /// host's CallLifecycle only when that state changes. Coroutines and Invoke calls are added to
    /// the host's shared lists, where the engine loop carries them on.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool mAwoken, mEnableCalled, mStarted;
        internal Action mUpdate, mFixedUpdate, mLateUpdate;

        internal void DoAwake()
        {
            if (mAwoken) return;
            mAwoken = true;
            EngineHost.CallLifecycle(this, "Awake");
        }

        internal void DoEnable()
        {
            if (mEnableCalled || !mEnabled) return;
            mEnableCalled = true;
            EngineHost.CallLifecycle(this, "OnEnable");
        }

        internal void DoDisable(bool deactivating)
        {
            if (deactivating) StopAllCoroutines();
            if (!mEnableCalled) return;
            mEnableCalled = false;
            EngineHost.CallLifecycle(this, "OnDisable");
        }

        public static void print(object message) { Debug.Log(message); }

        // ---- coroutines ----------------------------------------------------------------------------------------------------

        /// <summary>Runs the routine up to its first yield now, then on from the engine loop; null (with an error) on an inactive object.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (gameObject is null || gameObject.mAsset || mDestroyed || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine);
            EngineHost.sCoroutines.Add(c);
            c.Advance();
            return c;
        }

        public void StopCoroutine(Coroutine routine) { if (routine != null && ReferenceEquals(routine.mOwner, this)) routine.mDone = true; }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in EngineHost.sCoroutines) if (ReferenceEquals(c.mOwner, this)) c.mDone = true;
        }

        // ---- Invoke (scaled time; keeps running while the object is inactive, as Unity) ------------------------------------

        public void Invoke(string methodName, float time) { EngineHost.sInvokes.Add(new EngineHost.InvokeEntry(this, methodName, time, -1f)); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineHost.sInvokes.Add(new EngineHost.InvokeEntry(this, methodName, time, repeatRate));
        }
    }
}
