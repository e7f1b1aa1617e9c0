// Stand-in for Unity's Object: name, "destroyed means null" equality, Instantiate (hierarchy copy with references remapped), Destroy, DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int sNextId;
        int mId = ++sNextId;
        string mName = "";
        internal bool mDestroyed;

        public string name { get { return GetName(); } set { SetName(value); } }
        public HideFlags hideFlags { get; set; }

        internal virtual string GetName() => mName;
        internal virtual void SetName(string value) { mName = value; }

        public int GetInstanceID() => mId;
        public override int GetHashCode() => mId;
        public override string ToString() => IsNull(this) ? "null" : name + " (" + GetType().FullName + ")";

        internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.mDestroyed;

        static bool Compare(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object)) return false;
            return Compare(this, other as Object);
        }

        public static bool operator ==(Object a, Object b) => Compare(a, b);
        public static bool operator !=(Object a, Object b) => !Compare(a, b);
        public static implicit operator bool(Object exists) => !IsNull(exists);

        // ---- Destroy -------------------------------------------------------------------------------------------------------

        /// <summary>Destroys at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (IsNull(obj)) return;
            if (!EngineHost.sPendingDestroys.Contains(obj)) EngineHost.sPendingDestroys.Add(obj);
        }

        /// <summary>Moves the object's root into the scene that survives single scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            // The root is moved here even when the target is a child, whereas Unity's
            // DontDestroyOnLoad only acts on a root object (or a component on one) and just warns
            // for a child.
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (IsNull(go) || go.mAsset) return;
            go.transform.root.gameObject.mScene = EngineHost.sDontDestroyScene;
        }

        // ---- Instantiate ---------------------------------------------------------------------------------------------------

        public static Object Instantiate(Object original) => Clone(original, null, false, null);
        public static Object Instantiate(Object original, Transform parent) => Clone(original, parent, false, null);
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => Clone(original, parent, instantiateInWorldSpace, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, null, true, (position, rotation));
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => Clone(original, parent, true, (position, rotation));
        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, false, null);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Clone(original, parent, worldPositionStays, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, null, true, (position, rotation));
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Clone(original, parent, true, (position, rotation));

        static Object Clone(Object original, Transform parent, bool worldStays, (Vector3 pos, Quaternion rot)? pose)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                // A plain asset (material, sprite...): a copy through its copy constructor if it has one, else member-wise.
                ConstructorInfo copy = original.GetType().GetConstructor(new[] { original.GetType() });
                Object o = copy != null ? (Object)copy.Invoke(new object[] { original }) : (Object)original.MemberwiseClone();
                o.mId = ++sNextId;
                o.mDestroyed = false;
                o.name = original.name + "(Clone)";
                return o;
            }

            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var comps = new List<Component>();
            GameObject root = CopyTree(srcGo, map, comps);
            foreach (Component c in comps) CopyFields(c, (Component)map[c], map);
            root.name = srcGo.name + "(Clone)";

            Transform t = root.transform, s = srcGo.transform;
            if (parent != null) t.SetParent(parent, false);
            if (pose.HasValue) { t.position = pose.Value.pos; t.rotation = pose.Value.rot; }
            else if (parent == null || worldStays) { t.position = s.position; t.rotation = s.rotation; }

            if (!root.mAsset && !EngineHost.Deferring && root.activeInHierarchy) EngineHost.Activate(root);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map, List<Component> comps)
        {
            GameObject dst = new GameObject(src.name);
            dst.tag = src.tag;
            dst.layer = src.layer;
            dst.mActiveSelf = src.mActiveSelf;
            dst.transform.CopyLocal(src.transform);
            map[src] = dst;
            map[src.transform] = dst.transform;
            foreach (Component c in src.mComponents)
            {
                if (c is Transform) continue;
                map[c] = dst.AddComponentRaw(c.GetType());
                comps.Add(c);
            }
            foreach (Transform child in src.transform.mChildren)
                CopyTree(child.gameObject, map, comps).transform.RawSetParent(dst.transform);
            return dst;
        }

        // ---- field copy ----------------------------------------------------------------------------------------------------

        enum Kind { Plain, Ref, List, Array, KeepOwn }
        static readonly Dictionary<Type, List<(FieldInfo f, Kind k)>> sFields = new Dictionary<Type, List<(FieldInfo, Kind)>>();

        static List<(FieldInfo f, Kind k)> FieldsOf(Type type)
        {
            if (sFields.TryGetValue(type, out var list)) return list;
            list = new List<(FieldInfo, Kind)>();
            Assembly engine = typeof(Object).Assembly;
            for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(Object) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    Type ft = f.FieldType;
                    // Unity resets what it does not serialize; for scripts, non-serialized objects (dictionaries, delegates...) keep the copy's own.
                    bool serialized = t.Assembly == engine || (f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly) || f.IsDefined(typeof(SerializeField), true);
                    Kind k;
                    if (typeof(Object).IsAssignableFrom(ft)) k = Kind.Ref;
                    else if (ft.IsArray) k = Kind.Array;
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) k = Kind.List;
                    else if (ft.IsValueType || ft == typeof(string) || serialized) k = Kind.Plain;
                    else k = Kind.KeepOwn;
                    if (k != Kind.KeepOwn) list.Add((f, k));
                }
            }
            sFields[type] = list;
            return list;
        }

        static object Remap(object v, Dictionary<Object, Object> map) => v is Object o && map.TryGetValue(o, out Object m) ? m : v;

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour b) ((Behaviour)dst).mEnabled = b.mEnabled;
            foreach (var (f, k) in FieldsOf(src.GetType()))
            {
                object v = f.GetValue(src);
                if (v != null)
                {
                    if (k == Kind.Ref) v = Remap(v, map);
                    else if (k == Kind.Array)
                    {
                        Array a = (Array)((Array)v).Clone();
                        if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
                            for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
                        v = a;
                    }
                    else if (k == Kind.List)
                    {
                        IList l = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in (IList)v) l.Add(Remap(e, map));
                        v = l;
                    }
                }
                f.SetValue(dst, v);
            }
        }
    }
}
