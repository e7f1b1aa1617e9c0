// Stand-in for Unity's GameObject: components, activation (with the Awake/OnEnable/OnDisable it causes), tags, scenes and Find.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> mComponents = new List<Component>();
        internal bool mActiveSelf = true;
        /// <summary>Part of a prefab (EngineHost.Prefab): never live, in no scene.</summary>
        internal bool mAsset;
        /// <summary>The scene of a root object (children belong to their root's scene).</summary>
        internal SceneData mScene;
        readonly Transform mTransform;

        /// <summary>
        /// Any string is accepted as a tag here, whereas Unity throws when a tag that is not
        /// defined in the project's tag list is assigned.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            mAsset = EngineHost.sPrefabDepth > 0;
            mTransform = new Transform();
            mTransform.Attach(this);
            mComponents.Add(mTransform);
            if (!mAsset) EngineHost.RegisterObject(this);
            foreach (Type t in components) AddComponent(t);
        }

        public Transform transform => mTransform;
        public GameObject gameObject => this;
        public bool activeSelf => mActiveSelf;
        public bool activeInHierarchy => mActiveSelf && (mTransform.mParent is null || mTransform.mParent.gameObject.activeInHierarchy);
        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            if (mActiveSelf == value) return;
            bool was = activeInHierarchy;
            mActiveSelf = value;
            EngineHost.ActivationChanged(this, was);
        }

        // ---- components ----------------------------------------------------------------------------------------------------

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return mTransform;
            foreach (object a in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                Type need = ((RequireComponent)a).m_Type0;
                if (need != null && GetComponent(need) == null) AddComponent(need);
            }
            Component c = AddComponentRaw(componentType);
            if (c is MonoBehaviour mb && !mAsset && !EngineHost.Deferring && activeInHierarchy) EngineHost.Awaken(mb);
            return c;
        }

        /// <summary>Creates and attaches a component without calling any of its callbacks.</summary>
        internal Component AddComponentRaw(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.Attach(this);
            mComponents.Add(c);
            if (!mAsset) EngineHost.RegisterComponent(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in mComponents) if (c is T t) return t;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in mComponents) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !activeInHierarchy) return default(T);
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in mTransform.mChildren)
            {
                T found = child.gameObject.GetComponentInChildren<T>(includeInactive);
                if (found != null) return found;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            CollectInChildren(list, includeInactive);
            return list.ToArray();
        }

        void CollectInChildren<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in mComponents) if (c is T t) list.Add(t);
            foreach (Transform child in mTransform.mChildren) child.gameObject.CollectInChildren(list, includeInactive);
        }

        /// <summary>Calls the named method (any visibility, inherited too) on each enabled script of this object, like SendMessage.</summary>
        public void CallScripts(string method, params object[] args)
        {
            foreach (Component c in mComponents.ToArray())
            {
                // Disabled scripts are skipped here, whereas Unity's SendMessage also reaches the
                // disabled scripts of an active object.
                if (c is MonoBehaviour mb && mb.enabled && !mb.mDestroyed) EngineHost.CallMethod(mb, method, args);
            }
        }

        // ---- Find ----------------------------------------------------------------------------------------------------------

        /// <summary>An active object by name, by path from a root ("/A/B") or by path below any object ("A/B").</summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rooted = name[0] == '/';
            string[] parts = (rooted ? name.Substring(1) : name).Split('/');
            foreach (GameObject go in EngineHost.sObjects)
            {
                if (go.mDestroyed || go.name != parts[0] || (rooted && go.mTransform.mParent is not null)) continue;
                GameObject found = Descend(go, parts, 1);
                if (found != null) return found;
            }
            return null;
        }

        static GameObject Descend(GameObject go, string[] parts, int index)
        {
            if (!go.activeInHierarchy) return null;
            if (index == parts.Length) return go;
            foreach (Transform child in go.mTransform.mChildren)
            {
                if (child.gameObject.name != parts[index]) continue;
                GameObject found = Descend(child.gameObject, parts, index + 1);
                if (found != null) return found;
            }
            return null;
        }
    }
}
