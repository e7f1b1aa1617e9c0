namespace RENLAVO
{
    /// <summary>
    /// Callback types of IDDIAP.
    /// </summary>
    public interface IDDIAPCallback
    {
        /// <summary>
        /// An item found bought earlier (reported later, after the store has been asked).
        /// </summary>
        public delegate void OnBought(string aItemID);

        /// <summary>
        /// The answer to a restore: an item restored, or errInfo set when nothing could be.
        /// </summary>
        public delegate void OnRestore(string aItemID, string errInfo);

        /// <summary>
        /// The answer to a purchase: errInfo is null or empty when aItemID was paid for.
        /// </summary>
        public delegate void OnBuy(string aItemID, string errInfo);
    }
}
