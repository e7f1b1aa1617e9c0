using UnityEngine;

namespace RENLAVO {

    /// <summary>
    /// 事件回调函数。
    /// </summary>
    public delegate void DDEventCallback(System.Object data);
}
