using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// Maps viewport points (0..1 on both axes, origin bottom left) to positions on the UI canvas,
    /// whose reference size is 720 x 1280.
    /// </summary>
    public static class DDPositionAt
    {
        /// <summary>
        /// Reference width of the UI canvas.
        /// </summary>
        public const float CANVAS_WIDTH = 720f;

        /// <summary>
        /// Reference height of the UI canvas.
        /// </summary>
        public const float CANVAS_HEIGHT = 1280f;

        /// <summary>
        /// Returns the canvas position of viewport point (aX, aY). With aFromCenter the result is
        /// relative to the canvas centre (a local position under an object at the centre, as the
        /// UI parent is); otherwise relative to its bottom left corner.
        /// </summary>
        public static Vector3 getPositionAt(float aX, float aY, bool aFromCenter)
        {
            float x = aX * CANVAS_WIDTH;
            float y = aY * CANVAS_HEIGHT;
            if (aFromCenter)
            {
                x -= CANVAS_WIDTH * 0.5f;
                y -= CANVAS_HEIGHT * 0.5f;
            }
            return new Vector3(x, y, 0f);
        }
    }
}
