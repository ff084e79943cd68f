using Core.Container.Attributes;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Controls.Protections
{
    /// <summary>
    /// A buy stop loss must not lie above its limit below the bid, a sell stop loss not below its limit
    /// above the ask.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IStopLossBuySellPriceValidator))]
    public class StopLossBuySellPriceValidator : IStopLossBuySellPriceValidator
    {
        public string GetErrorOrNull(TradeSide tradeSide, bool isGuaranteedStopLoss, decimal price, decimal guaranteedStopLossPriceLimit,
            decimal stopLossPriceLimit)
        {
            var limit = isGuaranteedStopLoss ? guaranteedStopLossPriceLimit : stopLossPriceLimit;
            if (limit == 0)
            {
                return null;
            }

            if (tradeSide == TradeSide.Buy)
            {
                return price > limit ? MobileStrings.StopLossLevelShouldBeLowerThanBid : null;
            }

            return price < limit ? MobileStrings.StopLossLevelShouldBeGreaterThanAsk : null;
        }
    }
}
