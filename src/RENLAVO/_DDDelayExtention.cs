using System;
using System.Collections;
using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// Delayed calls on game (scaled) time, run as coroutines of the object they are called on:
    /// if that object is destroyed or deactivated first, the call is dropped, as with any coroutine.
    /// </summary>
    public static class _DDDelayExtention
    {
        /// <summary>
        /// Runs aAction once after aSeconds of game time; 0 (or less) means the next frame. Called on
        /// a MonoBehaviour the coroutine runs on it; on any other component (a Transform) it runs on
        /// a DDDelayRunner of the same object, added on first use.
        /// </summary>
        public static void DelayCall(this Component aComponent, float aSeconds, Action aAction)
        {
            if (aComponent == null || aAction == null)
            {
                return;
            }
            MonoBehaviour runner = aComponent as MonoBehaviour;
            if (runner == null)
            {
                runner = aComponent.gameObject.GetComponent<DDDelayRunner>();
                if (runner == null)
                {
                    runner = aComponent.gameObject.AddComponent<DDDelayRunner>();
                }
            }
            runner.StartCoroutine(DelayRoutine(aSeconds, aAction));
        }

        private static IEnumerator DelayRoutine(float aSeconds, Action aAction)
        {
            if (aSeconds > 0)
            {
                yield return new WaitForSeconds(aSeconds);
            }
            else
            {
                // Waits for the frame counter to move, so the call never runs in the frame it was made.
                int frame = Time.frameCount;
                while (Time.frameCount == frame)
                {
                    yield return null;
                }
            }
            aAction();
        }
    }
}
