/*
 * Declares in-app purchase operations: registering item IDs as consumable, non-consumable or
 * subscription, buying and restoring through callbacks, initialising, and looking up product names
 * and prices by ID.
 */
using UnityEngine;

namespace RENLAVO{
    public interface IDDIAP{

      void RegComsumable可消耗(string aItemID);

      void RegNonComsumable不可消耗(string aItemID);

      void RegSubscription订阅(string aItemID);

      void RegFindBoughtDelay(IDDIAPCallback.OnBought aOnBought);

      void RestoreImmediately(IDDIAPCallback.OnRestore aOnRestore);

      void Buy(string aItemID, IDDIAPCallback.OnBuy aOnBuy);

      bool HasProductInfo();

      string GetProductName(string aItemID);

      string GetProductPrice(string aItemID);

      void Init();

  }
}
