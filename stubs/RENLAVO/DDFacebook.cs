// Stand-in for the RENLAVO Facebook link: logs the request, opens nothing.
namespace RENLAVO
{
    /// <summary>
    /// The game's Facebook page.
    /// </summary>
    public static class DDFacebook
    {
        /// <summary>
        /// Opens the Facebook page (here: logs the request).
        /// </summary>
        public static void OpenFacebookPage()
        {
            DDLog.Log("DDFacebook.OpenFacebookPage");
        }
    }
}
