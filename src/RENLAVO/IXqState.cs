/*
 * Describes a sub-state keyed by a comparable struct, holding its owning machine, replaceable
 * enter and exit callbacks, and a bool-returning update function.
 */
using System;

namespace RENLAVO
{
    public interface IXqState子状态<XqStateEnum状态枚举> where XqStateEnum状态枚举 : struct, IComparable
    {
        XqStateEnum状态枚举 StateEnum { get; }

        IXqMachine状态机<XqStateEnum状态枚举> Machine取状态机 { get; }

        Action<IXqState子状态<XqStateEnum状态枚举>> OnEnter进入状态事件 { get; set; }

        Action<IXqState子状态<XqStateEnum状态枚举>> OnExit退出状态事件 { get; set; }

        Func<bool> OnUpdate状态更新函数 { get; set; }
    }
}
