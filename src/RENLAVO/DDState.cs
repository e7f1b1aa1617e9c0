namespace RENLAVO
{
    /// <summary>
    /// A state of an IDDFsm machine, keyed by a STATE enum value. FSM is the concrete machine type.
    /// </summary>
    public class DDState<STATE, FSM> where STATE : struct, System.IComparable where FSM : class, IDDFsm<STATE, FSM>
    {
    }
}
