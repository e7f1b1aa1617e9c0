// Stand-in for the RENLAVO store review prompt: logs the request, opens nothing.
namespace RENLAVO
{
    /// <summary>
    /// Store review prompt.
    /// </summary>
    public static class DDReview
    {
        /// <summary>
        /// Asks the player to rate the game (here: logs the request).
        /// </summary>
        public static void Review评论评星()
        {
            DDLog.Log("DDReview.Review评论评星");
        }
    }
}
