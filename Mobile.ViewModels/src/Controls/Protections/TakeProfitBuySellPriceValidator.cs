using Core.Container.Attributes;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Controls.Protections
{
    /// <summary>
    /// A buy take profit must not lie below its limit above the bid, a sell take profit not above its limit
    /// below the ask.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ITakeProfitBuySellPriceValidator))]
    public class TakeProfitBuySellPriceValidator : ITakeProfitBuySellPriceValidator
    {
        public string GetErrorOrNull(TradeSide tradeSide, decimal price, decimal takeProfitPriceLimit)
        {
            if (takeProfitPriceLimit == 0)
            {
                return null;
            }

            if (tradeSide == TradeSide.Buy)
            {
                return price < takeProfitPriceLimit ? MobileStrings.TakeProfitLevelShouldBeGreaterThanBid : null;
            }

            return price > takeProfitPriceLimit ? MobileStrings.TakeProfitLevelShouldBeLowerThanAsk : null;
        }
    }
}
