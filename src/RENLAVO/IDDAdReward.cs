/*
 * Declares a readiness check and a show call for reward ads, with an optional bool callback.
 */
using System;
namespace RENLAVO
{
    public interface IDDAdReward
    {
        bool RewardAdIsReady();
        void RewardAdShow(Action<bool> aBonusAction = null);
    }
}
