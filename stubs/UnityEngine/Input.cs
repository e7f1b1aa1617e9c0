// Stand-in for Unity's Input: keyboard state set by the host (EngineHost.SetKey); GetKeyDown/GetKeyUp hold for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> sHeld = new HashSet<KeyCode>();
        static HashSet<KeyCode> sPendingDown = new HashSet<KeyCode>(), sPendingUp = new HashSet<KeyCode>();
        static HashSet<KeyCode> sDown = new HashSet<KeyCode>(), sUp = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => sHeld.Contains(key);
        public static bool GetKeyDown(KeyCode key) => sDown.Contains(key);
        public static bool GetKeyUp(KeyCode key) => sUp.Contains(key);

        internal static void SetKey(KeyCode key, bool down)
        {
            if (down ? sHeld.Add(key) : sHeld.Remove(key)) (down ? sPendingDown : sPendingUp).Add(key);
        }

        /// <summary>Called at the start of each frame: the presses since the last frame become this frame's KeyDown/KeyUp.</summary>
        internal static void BeginFrame()
        {
            (sDown, sPendingDown) = (sPendingDown, sDown);
            (sUp, sPendingUp) = (sPendingUp, sUp);
            sPendingDown.Clear();
            sPendingUp.Clear();
        }

        internal static void Reset()
        {
            sHeld.Clear();
            sPendingDown.Clear(); sPendingUp.Clear();
            sDown.Clear(); sUp.Clear();
        }
    }
}
