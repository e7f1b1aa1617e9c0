namespace RENLAVO
{
    /// <summary>
    /// 增删子状态时，可指定的状态
    /// 增删子状态时，可指定状态
    /// </summary>
    public enum MachineAddRemoveState
    {
        /// <summary>
        /// 未设定
        /// </summary>
        Unset = 0,

        /// <summary>
        /// 正常执行
        /// </summary>
        Normal = 1,

        /// <summary>
        /// 增添后要执行的
        /// </summary>
        Added = 2,

        /// <summary>
        /// 移除后要执行的
        /// </summary>
        Removed = 3
    }

    /// <summary>
    /// 状态机  不需要状态继承了此接口
    /// </summary>
    public interface IMachine状态机无须状态枚举
    {
        /// <summary>
        /// Marks the current pass as normal, after an add, or after a remove of sub-states. Unset
        /// is 0 and the default.
        /// </summary>
        MachineAddRemoveState CurrentAddRemoveState { get; set; }

        /// <summary>
        /// 状态机内部Update 会Update子状态 以及调用相应Udpate方法
        /// </summary>
        void OnUpdate状态机更新();
    }
}
