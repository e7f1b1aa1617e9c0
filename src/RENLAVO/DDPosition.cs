using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// Moves its object up (or down, if negative) by offsetY in local space, for example to make
    /// room for a banner. The move is made once from Start; a later change of offsetY moves the
    /// object by the difference, so the object always sits offsetY from where it started.
    /// </summary>
    public class DDPosition : MonoBehaviour
    {
        /// <summary>
        /// Local y offset from the object's starting position.
        /// </summary>
        public float offsetY;

        private float mAppliedOffsetY;

        void Start()
        {
            ApplyOffset();
        }

        void Update()
        {
            ApplyOffset();
        }

        private void ApplyOffset()
        {
            float delta = offsetY - mAppliedOffsetY;
            if (delta == 0)
            {
                return;
            }
            Vector3 pos = transform.localPosition;
            transform.localPosition = new Vector3(pos.x, pos.y + delta, pos.z);
            mAppliedOffsetY = offsetY;
        }
    }
}
