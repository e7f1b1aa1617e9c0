// Stand-in for the RENLAVO more-apps store page: logs the request, opens nothing.
namespace RENLAVO
{
    /// <summary>
    /// Store page of the developer's other apps.
    /// </summary>
    public static class DDMoreApps
    {
        /// <summary>
        /// Opens the store page (here: logs the request).
        /// </summary>
        public static void Open()
        {
            DDLog.Log("DDMoreApps.Open");
        }
    }
}
