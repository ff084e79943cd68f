/*
 * Immutable record of one deal's two legs: how much of which asset was bought and how much of
 * which asset was sold. BuySellVolumesCalculator fills it from the deal's side.
 */
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.TradeWatch.Deals
{
    public sealed class BuySellVolumes
    {
        public BuySellVolumes(decimal buyVolume, IAsset buyAsset, decimal sellVolume, IAsset sellAsset)
        {
            BuyVolume = buyVolume;
            BuyAsset = buyAsset;
            SellVolume = sellVolume;
            SellAsset = sellAsset;
        }

        public decimal BuyVolume { get; }
        public IAsset BuyAsset { get; }
        public decimal SellVolume { get; }
        public IAsset SellAsset { get; }
    }
}
