/*
 * Describes a state machine whose states are keyed by a comparable struct, and whose FSM type
 * parameter must itself implement this interface so states can reach the concrete machine through
 * __pRealFsm.
 */
using UnityEngine;

namespace RENLAVO
{
    public interface IDDFsm<STATE,FSM > where STATE : struct, System.IComparable where FSM : class, IDDFsm<STATE,FSM> 
    {
        DDState<STATE, FSM> pCurrentState { get; }

        //一定要有默认值,此步非空判断,动作函数必须挂载储存
        STATE pKey { get; set; }

        DDState<STATE, FSM> GetState(STATE aState);
        
        STATE pDefaultKey { get; set; }

       void SetNextState(STATE aKey, params object[] aData);

       void AddState(DDState<STATE, FSM> aState);

       bool UpdateFsm();
       void AddEmptyState(STATE aState);

        FSM __pRealFsm { get; set; }




    }
}
