using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// Resource loading by name, over the engine's Resources folder.
    /// </summary>
    public static class DDResourcesDD
    {
        /// <summary>
        /// Loads the asset at aPath as T; null if there is none.
        /// </summary>
        public static T Load<T>(string aPath) where T : Object
        {
            return Resources.Load<T>(aPath);
        }
    }
}
