namespace RENLAVO
{
    /// <summary>
    /// 每个产品.
    /// </summary>
    public enum DDIAPItemType
    {
        /// <summary>
        /// Order matches the three Reg methods of IDDIAP.
        /// </summary>
        ConsumableItem,//消耗，每次都可以买。
        NonConsumableItem,//非消耗，买一次能消耗。
        SubscriptionItem//订阅。
    }
}
