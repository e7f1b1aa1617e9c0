using UnityEngine.SceneManagement;

namespace RENLAVO
{
    /// <summary>
    /// Scene stack over the engine's SceneManager: one root scene with overlay scenes pushed on
    /// top of it. The loaded scene list is the stack, its last entry the top.
    /// </summary>
    public static class DDLoadLevel
    {
        /// <summary>
        /// Loads aSceneName as the only scene; every other scene and its objects go, except
        /// objects kept by DontDestroyOnLoad.
        /// </summary>
        public static void LoadRoot(string aSceneName)
        {
            SceneManager.LoadScene(aSceneName, LoadSceneMode.Single);
        }

        /// <summary>
        /// Loads aSceneName on top of the scenes already loaded.
        /// </summary>
        public static void PushScene(string aSceneName)
        {
            SceneManager.LoadScene(aSceneName, LoadSceneMode.Additive);
        }

        /// <summary>
        /// Unloads the aCount topmost scenes. The root scene (the oldest loaded) is never unloaded.
        /// </summary>
        public static void PopScene(int aCount = 1)
        {
            for (int i = 0; i < aCount; i++)
            {
                int count = SceneManager.sceneCount;
                if (count <= 1)
                {
                    return;
                }
                string top = SceneManager.GetSceneAt(count - 1).name;
                SceneManager.UnloadSceneAsync(top);
            }
        }
    }
}
