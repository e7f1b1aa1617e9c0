using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// Empty behaviour that _DDDelayExtention adds to an object so that a DelayCall made on one of
    /// its non-script components (such as its Transform) has somewhere to run its coroutine.
    /// </summary>
    public class DDDelayRunner : MonoBehaviour
    {
    }
}
