// Stand-in for the RENLAVO ad service (banner and rewarded ads): shows nothing, logs each request, and reports every rewarded ad as watched.
using System;

namespace RENLAVO
{
    /// <summary>
    /// Ad service. The no-ad flag lives in memory and only SetBuyNoADSuccess sets it.
    /// </summary>
    public class DDAd : IDDAdBanner, IDDAdReward
    {
        /// <summary>
        /// The one service. The host may assign a new instance to forget the no-ad flag between runs.
        /// </summary>
        public static DDAd sInstance = new DDAd();

        private bool mNoAd;

        /// <summary>
        /// True once the remove-ads purchase has been reported through SetBuyNoADSuccess(true).
        /// </summary>
        public static bool IsNoAd()
        {
            return sInstance.mNoAd;
        }

        /// <summary>
        /// Records whether the remove-ads purchase succeeded.
        /// </summary>
        public void SetBuyNoADSuccess(bool aSuccess)
        {
            DDLog.Log("DDAd.SetBuyNoADSuccess", aSuccess);
            mNoAd = aSuccess;
        }

        public void BannerAdShow(bool aBottom = true)
        {
            DDLog.Log("DDAd.BannerAdShow", aBottom ? "bottom" : "top");
        }

        public void BannerAdDestroy()
        {
            DDLog.Log("DDAd.BannerAdDestroy");
        }

        public bool RewardAdIsReady()
        {
            return true;
        }

        /// <summary>
        /// Logs the request and at once calls aBonusAction with true: the ad counts as watched.
        /// </summary>
        public void RewardAdShow(Action<bool> aBonusAction = null)
        {
            DDLog.Log("DDAd.RewardAdShow");
            if (aBonusAction != null)
            {
                aBonusAction(true);
            }
        }
    }
}
