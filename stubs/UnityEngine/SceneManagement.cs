// Stand-in for Unity's scene management: SceneManager, Scene, LoadSceneMode and AsyncOperation; scenes are built by the host's registered builders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A queued scene load or unload; done once the engine has carried it out.</summary>
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    /// <summary>One loaded (or loading) scene.</summary>
    internal sealed class SceneData
    {
        public readonly string Name;
        public bool Built, Unloaded;
        public SceneData(string name) { Name = name; }
    }

    public struct Scene
    {
        internal readonly SceneData mData;
        internal Scene(SceneData data) { mData = data; }

        public string name => mData?.Name;

        public GameObject[] GetRootGameObjects()
        {
            var list = new List<GameObject>();
            foreach (GameObject go in EngineHost.sObjects)
                if (!go.mDestroyed && go.transform.mParent is null && ReferenceEquals(go.mScene, mData)) list.Add(go);
            return list.ToArray();
        }
    }

    public static class SceneManager
    {
        /// <summary>Loaded scenes, oldest first (a requested scene is listed at once).</summary>
        public static int sceneCount => EngineHost.sLoaded.Count;
        public static Scene GetSceneAt(int index) => new Scene(EngineHost.sLoaded[index]);

        static Scene GetSceneByName(string name)
        {
            for (int i = EngineHost.sLoaded.Count - 1; i >= 0; i--) if (EngineHost.sLoaded[i].Name == name) return new Scene(EngineHost.sLoaded[i]);
            return default(Scene);
        }

        /// <summary>Queues the load; Single drops the other scenes from the list now and destroys their objects when it is carried out.</summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (!EngineHost.sBuilders.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return;
            }
            var data = new SceneData(sceneName);
            if (mode == LoadSceneMode.Single)
            {
                foreach (SceneData s in EngineHost.sLoaded) s.Unloaded = true;
                EngineHost.sLoaded.Clear();
            }
            EngineHost.sLoaded.Add(data);
            EngineHost.sSceneOps.Add((data, true, mode, new AsyncOperation()));
        }

        /// <summary>Removes the (most recently loaded) scene of that name from the list now; its objects are destroyed at the start of the next frame.</summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(sceneName));

        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            SceneData data = scene.mData;
            if (data == null || !EngineHost.sLoaded.Contains(data)) throw new ArgumentException("Scene to unload is invalid");
            if (EngineHost.sLoaded.Count == 1)
            {
                Debug.LogError("Unloading the last loaded scene " + data.Name + " is not supported.");
                return null;
            }
            EngineHost.sLoaded.Remove(data);
            data.Unloaded = true;
            var op = new AsyncOperation();
            EngineHost.sSceneOps.Add((data, false, LoadSceneMode.Additive, op));
            return op;
        }
    }
}
