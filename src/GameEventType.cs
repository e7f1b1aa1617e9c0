/// <summary>
/// 游戏全局事件类型。
/// </summary>
public enum GameEventType
{
    /// <summary>
    /// 能量值变更消息
    /// </summary>
    NL_能量值变更消息,
    /// <summary>
    /// 金币值变更消息
    /// </summary>
    JK_金块值变更消息,
    /// <summary>
    /// 银币值变更消息
    /// </summary>
    YB_银币值变更消息,

    /// <summary>
    /// Members take implicit ints in order, so new ones go only at the end.
    /// </summary>
    ChangeCoin_修改金币的个数,
    /// <summary>
    /// 启用触发器
    /// </summary>
    /// [游戏启动] 物体生成 移动镜头 指示器 走向指针 游戏Mgr 启动金币
    Enable_启用触发器
}
