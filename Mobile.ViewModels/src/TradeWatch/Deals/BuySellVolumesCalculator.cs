/*
 * Splits a filled deal into two legs: a base-asset amount and its quote-asset value at the
 * execution price.
 */
using Mobile.Domain.Deals;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.TradeWatch.Deals
{
    public class BuySellVolumesCalculator : IBuySellVolumesCalculator
    {
        public BuySellVolumes Calculate(IDeal deal)
        {
            var symbol = deal.Symbol;
            var baseVolume = deal.FilledVolume;
            // A missing execution price gives a quote volume of 0. For example, 2 filled at 1.5
            // gives 3.
            var quoteVolume = baseVolume * (deal.ExecutionPrice?.Value ?? 0m);

            // A buy receives base and pays quote; any other side is treated as a sell.
            return deal.TradeSide == TradeSide.Buy
                       ? new BuySellVolumes(baseVolume, symbol.BaseAsset, quoteVolume, symbol.QuoteAsset)
                       : new BuySellVolumes(quoteVolume, symbol.QuoteAsset, baseVolume, symbol.BaseAsset);
        }
    }
}
