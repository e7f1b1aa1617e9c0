using System;
using System.Collections.Generic;

namespace RENLAVO
{
    /// <summary>
    /// Adds enum-keyed sub-states to the enum-free machine. The dictionary allows one sub-state per
    /// enum value, and CreateState creates a new one for a given key.
    /// </summary>
    public interface IXqMachine状态机<XqStateEnum状态枚举> : IMachine状态机无须状态枚举 where XqStateEnum状态枚举 : struct, IComparable

    {
        //------------------添加状态---------------------
        /// <summary>
        /// 创建一个新的状态并返回
        /// </summary>
        /// <param name="aStateEnum"></param>
        /// <returns></returns>
        IXqState子状态<XqStateEnum状态枚举> CreateState创建子状态(XqStateEnum状态枚举 aStateEnum);

        //------------------查询Getter---------------------
        /// <summary>
        /// 获取所有的子状态
        /// </summary>
        /// <returns></returns>
        Dictionary<XqStateEnum状态枚举, IXqState子状态<XqStateEnum状态枚举>> GetAllStates取所有子状态集合();

        IXqState子状态<XqStateEnum状态枚举> GetCurrentState取当前状态();

        //------------------切换状态---------------------
        /// <summary>
        /// 修改状态 会执行State.OnExit OnEnter事件
        /// </summary>
        /// <param name="aState">使用的状态</param>
        void ChangeState修改状态(XqStateEnum状态枚举 aState);
    }
}
