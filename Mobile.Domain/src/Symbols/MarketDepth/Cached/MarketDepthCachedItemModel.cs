/*
 * Represents one depth level as a fixed volume and an offset from the spot quote, so its price
 * follows the spot. E.g. a level built 2 above a spot of 100 reports 102, and 103 after
 * SetCurrentSpotPrice(101).
 */
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.Domain.Symbols.MarketDepth.Cached
{
	public class MarketDepthCachedItemModel : IMarketDepthCachedItemModel
	{
		private Quote _spotPrice;

        public MarketDepthCachedItemModel(decimal volume, Quote spotPrice, Quote deltaFromSpot)
        {
            _spotPrice = spotPrice;
            DeltaFromSpot = deltaFromSpot;
            Volume = volume;
        }

        public Quote DeltaFromSpot { get; }

        public void SetCurrentSpotPrice(Quote spotPrice)
        {
            _spotPrice = spotPrice;
        }

        public decimal Volume { get; }

        public Quote Price => _spotPrice + DeltaFromSpot;
    }
}
