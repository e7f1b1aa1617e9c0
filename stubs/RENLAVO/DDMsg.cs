// Stand-in for the RENLAVO native message box: logs the message instead of showing it.
namespace RENLAVO
{
    /// <summary>
    /// Native message box.
    /// </summary>
    public static class DDMsg
    {
        /// <summary>
        /// Shows aMessage to the player (here: logs it).
        /// </summary>
        public static void msgBox(string aMessage)
        {
            DDLog.Log("DDMsg.msgBox", aMessage);
        }
    }
}
