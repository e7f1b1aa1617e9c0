using UnityEngine;

namespace RENLAVO{
    /// <summary>
    /// Returns a bool, unlike DDEventCallback. What true signals is left to the caller.
    /// </summary>
    public delegate bool DDTouchCallback(DDTouch touch);

    /// <summary>
    /// A touch handed to a DDTouchCallback. No member of it is used by the game.
    /// </summary>
    public class DDTouch
    {
    }

}
