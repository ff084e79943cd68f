/*
 * Picks the titles for the volume card's size rows from broker-specific strings, based on the
 * asset-class trading mode. The Units mode gets the volume wording, and any other mode gets the
 * quantity wording. The strings provider comes in through the constructor and is read on each
 * call, so titles follow its current values.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Volume
{
    [Export(typeof(IDealDetailsVolumeCardTitlesProvider))]
    public sealed class DealDetailsVolumeCardTitlesProvider : IDealDetailsVolumeCardTitlesProvider
    {
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;

        public DealDetailsVolumeCardTitlesProvider(IBrokerSpecificStringsProvider brokerSpecificStringsProvider)
        {
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
        }

        /// <summary>
        /// Any mode other than Units, including values added later, falls to the quantity title.
        /// </summary>
        public string GetRequestedSizeTitle(AssetClassTradingMode tradingMode)
        {
            return tradingMode == AssetClassTradingMode.Units ? _brokerSpecificStringsProvider.RequestedVolume : _brokerSpecificStringsProvider.RequestedQuantity;
        }

        public string GetOpeningSizeTitle(AssetClassTradingMode tradingMode)
        {
            return tradingMode == AssetClassTradingMode.Units ? _brokerSpecificStringsProvider.OpeningVolume : _brokerSpecificStringsProvider.OpeningQuantity;
        }

        public string GetFilledSizeTitle(AssetClassTradingMode tradingMode)
        {
            return tradingMode == AssetClassTradingMode.Units ? _brokerSpecificStringsProvider.FilledVolume : _brokerSpecificStringsProvider.FilledQuantity;
        }

        /// <summary>
        /// The closing title uses the plain Volume and Quantity strings rather than prefixed
        /// variants like the other three methods.
        /// </summary>
        public string GetClosingSizeTitle(AssetClassTradingMode tradingMode)
        {
            return tradingMode == AssetClassTradingMode.Units ? _brokerSpecificStringsProvider.Volume : _brokerSpecificStringsProvider.Quantity;
        }
    }
}
