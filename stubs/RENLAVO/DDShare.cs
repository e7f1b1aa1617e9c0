// Stand-in for the RENLAVO native share sheet: logs the request, shares nothing.
namespace RENLAVO
{
    /// <summary>
    /// Native share sheet.
    /// </summary>
    public static class DDShare
    {
        /// <summary>
        /// Opens the system share sheet (here: logs the request).
        /// </summary>
        public static void DoShareNative()
        {
            DDLog.Log("DDShare.DoShareNative");
        }
    }
}
