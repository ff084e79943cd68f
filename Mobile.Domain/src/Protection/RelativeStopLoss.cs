using Mobile.Domain.Trading.Protection;

namespace Mobile.Domain.Protection
{
    /// <summary>
    /// A stop loss set as a distance in pips from the entry price.
    /// </summary>
    public class RelativeStopLoss : Mobile.Domain.Trading.Protection.IStopLoss
    {
        private RelativeStopLoss(decimal pips, OrderTriggerMethod triggerMethod, bool isTrailing, bool isGuaranteed)
        {
            Pips = pips;
            TriggerMethod = triggerMethod;
            IsTrailing = isTrailing;
            IsGuaranteed = isGuaranteed;
        }

        public decimal Pips { get; }

        public OrderTriggerMethod TriggerMethod { get; }

        public bool IsTrailing { get; }

        public bool IsGuaranteed { get; }

        /// <summary>
        /// No pips means no stop loss, and null is returned.
        /// </summary>
        public static RelativeStopLoss TryCreate(decimal? pips, OrderTriggerMethod triggerMethod, bool isTrailing, bool isGuaranteed)
        {
            return pips.HasValue ? new RelativeStopLoss(pips.Value, triggerMethod, isTrailing, isGuaranteed) : null;
        }
    }
}
