// Stand-in for the RENLAVO in-app purchase service: no store behind it, every purchase is answered unpaid with an error text.
namespace RENLAVO
{
    /// <summary>
    /// Billing service. Nothing is ever bought: Buy and RestoreImmediately answer with an error,
    /// RegFindBoughtDelay never reports an item.
    /// </summary>
    public class DDIap : IDDIAP
    {
        /// <summary>
        /// The text every purchase is answered with.
        /// </summary>
        public const string NO_STORE = "No store available: nothing was bought.";

        /// <summary>
        /// The one service. It holds no state.
        /// </summary>
        public static readonly DDIap sInstance = new DDIap();

        public void Init()
        {
            DDLog.Log("DDIap.Init");
        }

        public void RegComsumable可消耗(string aItemID)
        {
            DDLog.Log("DDIap.RegComsumable", aItemID);
        }

        public void RegNonComsumable不可消耗(string aItemID)
        {
            DDLog.Log("DDIap.RegNonComsumable", aItemID);
        }

        public void RegSubscription订阅(string aItemID)
        {
            DDLog.Log("DDIap.RegSubscription", aItemID);
        }

        public void RegFindBoughtDelay(IDDIAPCallback.OnBought aOnBought)
        {
            DDLog.Log("DDIap.RegFindBoughtDelay");
        }

        public void RestoreImmediately(IDDIAPCallback.OnRestore aOnRestore)
        {
            DDLog.Log("DDIap.RestoreImmediately");
            if (aOnRestore != null)
            {
                aOnRestore(null, NO_STORE);
            }
        }

        /// <summary>
        /// Logs the request and at once answers aOnBuy with an error text: the item is not paid for.
        /// </summary>
        public void Buy(string aItemID, IDDIAPCallback.OnBuy aOnBuy)
        {
            DDLog.Log("DDIap.Buy", aItemID);
            if (aOnBuy != null)
            {
                aOnBuy(aItemID, NO_STORE);
            }
        }

        public bool HasProductInfo()
        {
            return false;
        }

        public string GetProductName(string aItemID)
        {
            return aItemID;
        }

        public string GetProductPrice(string aItemID)
        {
            return "";
        }
    }
}
