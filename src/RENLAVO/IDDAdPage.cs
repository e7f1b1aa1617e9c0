/*
 * Declares a readiness check and a show call for page ads, with an optional bool callback.
 */
using System;

namespace RENLAVO
{
    public interface IDDAdPage
    {
        bool PageAdIsReady();
        void __不要直接调用PageAdShowNow立刻无条件显示(Action<bool> aBonusAction = null);

    }
}
