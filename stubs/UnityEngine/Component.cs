// Stand-in for Unity's Component (what is attached to a GameObject) and Behaviour (a component that can be enabled).
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        GameObject mGameObject;

        internal void Attach(GameObject go) { mGameObject = go; }

        public GameObject gameObject => mGameObject;
        public Transform transform => mGameObject?.transform;
        public string tag { get { return mGameObject.tag; } set { mGameObject.tag = value; } }

        internal override string GetName() => mGameObject is not null ? mGameObject.name : base.GetName();
        internal override void SetName(string value)
        {
            if (mGameObject is not null) mGameObject.name = value;
            else base.SetName(value);
        }

        public bool CompareTag(string tag) => mGameObject.CompareTag(tag);
        public T GetComponent<T>() => mGameObject.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => mGameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => mGameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        internal bool mEnabled = true;

        /// <summary>Turning a script on or off on an active object calls its OnEnable / OnDisable.</summary>
        public bool enabled
        {
            get { return mEnabled; }
            set
            {
                if (mEnabled == value) return;
                mEnabled = value;
                if (this is MonoBehaviour mb && gameObject is not null && !gameObject.mAsset && !mDestroyed && !EngineHost.Deferring && gameObject.activeInHierarchy)
                {
                    if (value) EngineHost.Awaken(mb);
                    else mb.DoDisable(false);
                }
            }
        }
    }
}
