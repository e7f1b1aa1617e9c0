// Stand-in for the RENLAVO device vibrator: logs the request, vibrates nothing.
namespace RENLAVO
{
    /// <summary>
    /// Device vibration.
    /// </summary>
    public static class DDVibrator
    {
        /// <summary>
        /// Vibrates the device for aMilliseconds (here: logs the request).
        /// </summary>
        public static void Vibrate毫秒(long aMilliseconds)
        {
            DDLog.Log("DDVibrator.Vibrate毫秒", aMilliseconds);
        }
    }
}
