// Stand-in for Unity's Resources: Load finds the prefabs and assets the host registered by path (EngineHost.Prefab).
using System;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        /// <summary>The asset at path as systemTypeInstance; for a prefab, a component type gives that component of its root.</summary>
        static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = null;
            if (path != null)
            {
                if (EngineHost.sPrefabs.TryGetValue(path, out GameObject prefab)) asset = prefab;
            }
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(systemTypeInstance)) return go.GetComponent(systemTypeInstance);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
    }
}
