// Stand-in for Unity's Input: keyboard state set by the host (EngineHost.SetKey); GetKeyDown holds for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> sHeld = new HashSet<KeyCode>();
        static HashSet<KeyCode> sPendingDown = new HashSet<KeyCode>(), sDown = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => sHeld.Contains(key);
        public static bool GetKeyDown(KeyCode key) => sDown.Contains(key);

        internal static void SetKey(KeyCode key, bool down)
        {
            if (!down) sHeld.Remove(key);
            else if (sHeld.Add(key)) sPendingDown.Add(key);
        }

        /// <summary>Called at the start of each frame: the presses since the last frame become this frame's KeyDown.</summary>
        internal static void BeginFrame()
        {
            (sDown, sPendingDown) = (sPendingDown, sDown);
            sPendingDown.Clear();
        }

        internal static void Reset()
        {
            sHeld.Clear();
            sPendingDown.Clear();
            sDown.Clear();
        }
    }
}
