// Stand-in for the RENLAVO Twitter link: logs the request, opens nothing.
namespace RENLAVO
{
    /// <summary>
    /// The game's Twitter page.
    /// </summary>
    public static class DDTwiter
    {
        /// <summary>
        /// Opens the Twitter page (here: logs the request).
        /// </summary>
        public static void OpenTwitterPage()
        {
            DDLog.Log("DDTwiter.OpenTwitterPage");
        }
    }
}
