namespace RENLAVO
{
    /// <summary>
    /// Audio switch of the game's pools: while music is disabled the pool plays neither its
    /// background music nor its sound effects.
    /// </summary>
    public class DDPool
    {
        /// <summary>
        /// Holds the switch. The host may assign a new instance to put it back on between runs.
        /// </summary>
        public static DDPool sInstance = new DDPool();

        private bool mMusicEnabled = true;

        /// <summary>
        /// True (the start) while music and sounds may play; the pool checks it before playing.
        /// </summary>
        public static bool IsMusicEnabled
        {
            get { return sInstance.mMusicEnabled; }
        }

        /// <summary>
        /// Turns music and sounds on or off.
        /// </summary>
        public static void SetMusicEnabled(bool aEnabled)
        {
            sInstance.mMusicEnabled = aEnabled;
        }
    }
}
