namespace Mobile.Domain.Trading.Protection
{
    /// <summary>
    /// A stop loss set as a price.
    /// </summary>
    public class AbsoluteStopLoss : IStopLoss
    {
        private AbsoluteStopLoss(decimal price, OrderTriggerMethod triggerMethod, bool isTrailing, bool isGuaranteed)
        {
            Price = price;
            TriggerMethod = triggerMethod;
            IsTrailing = isTrailing;
            IsGuaranteed = isGuaranteed;
        }

        public decimal Price { get; }

        public OrderTriggerMethod TriggerMethod { get; }

        public bool IsTrailing { get; }

        public bool IsGuaranteed { get; }

        /// <summary>
        /// No price means no stop loss, and null is returned.
        /// </summary>
        public static AbsoluteStopLoss TryCreate(decimal? price, OrderTriggerMethod triggerMethod, bool isTrailing, bool isGuaranteed)
        {
            return price.HasValue ? new AbsoluteStopLoss(price.Value, triggerMethod, isTrailing, isGuaranteed) : null;
        }
    }
}
