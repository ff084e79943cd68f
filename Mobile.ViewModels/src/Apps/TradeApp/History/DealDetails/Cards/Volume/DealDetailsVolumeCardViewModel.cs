/*
 * Builds the volume card of the deal details screen. The trading mode of the symbol's asset class
 * is looked up first and selects volume or quantity titles from the titles provider. The sizes are
 * formatted by the size format service against the symbol, and the USD volumes by the money
 * formatter. The buy and sell amounts come from a calculator that also supplies the asset of each
 * side. All values and visibility flags are set once in the constructor.
 */
using Mobile.ViewModels.TradeWatch.Deals;
using System.ComponentModel;
using Mobile.Domain.Deals;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.DealDetails;
using Mobile.ViewModels.DealDetails.Volume;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Volume
{
    public sealed class DealDetailsVolumeCardViewModel : ViewModel, IDealDetailsVolumeCardViewModel, INotifyPropertyChanged
    {
        public DealDetailsVolumeCardViewModel(IDeal deal, IAssetClassSettingsService assetClassSettingsService,
            IDealDetailsVolumeCardTitlesProvider volumeCardTitlesProvider, IMoneyFormatter moneyFormatter,
            IDealSizeFormatService dealSizeFormatService, IBuySellVolumesCalculator buySellVolumesCalculator,
            IDealDetailsFieldsVisibilityProvider fieldsVisibilityProvider)
        {
            var symbol = deal.Symbol;
            // The trading mode decides only the titles. The size values themselves are formatted
            // the same way whatever the mode is.
            var tradingMode = assetClassSettingsService.GetSettings(symbol.AssetClass).TradingMode;

            RequestedSizeTitle = volumeCardTitlesProvider.GetRequestedSizeTitle(tradingMode);
            OpeningSizeTitle = volumeCardTitlesProvider.GetOpeningSizeTitle(tradingMode);
            FilledSizeTitle = volumeCardTitlesProvider.GetFilledSizeTitle(tradingMode);

            AreUsdVolumesVisible = fieldsVisibilityProvider.AreUsdVolumesVisible;
            AreBuySellFieldsVisible = fieldsVisibilityProvider.AreClientBuySellFieldsVisible;

            // Both USD volumes use a literal "USD" label, independent of the symbol's assets.
            ClosingUsdVolume = moneyFormatter.FormatWithPrefixAsSign(deal.ClosedUsdVolume, "USD");
            FilledUsdVolume = moneyFormatter.FormatWithPrefixAsSign(deal.FilledUsdVolume, "USD");

            FilledSizeValue = dealSizeFormatService.FormatSize(deal.FilledSize, symbol);
            RequestedSizeValue = dealSizeFormatService.FormatSize(deal.RequestedSize, symbol);
            // A zero opening size is passed as null rather than as a zero size. The requested and
            // filled sizes are passed through as they are.
            OpeningSizeValue = dealSizeFormatService.FormatSize(deal.OpeningSize.IsZero ? null : deal.OpeningSize, symbol);

            // Each side is labeled with its own asset's display name, so buy and sell amounts can
            // carry different currencies.
            var buySellVolumes = buySellVolumesCalculator.Calculate(deal);
            ClientBuysVolume = moneyFormatter.FormatWithPrefixAsSign(buySellVolumes.BuyVolume, buySellVolumes.BuyAsset.DisplayName);
            ClientSellsVolume = moneyFormatter.FormatWithPrefixAsSign(buySellVolumes.SellVolume, buySellVolumes.SellAsset.DisplayName);
        }

        public string FilledSizeTitle { get; }
        public string FilledSizeValue { get; }
        public string OpeningSizeValue { get; }
        public string OpeningSizeTitle { get; }
        public string ClosingUsdVolume { get; }
        public string RequestedSizeValue { get; }
        public string RequestedSizeTitle { get; }
        public string FilledUsdVolume { get; }
        public bool AreUsdVolumesVisible { get; }
        public bool AreBuySellFieldsVisible { get; }
        public string ClientBuysVolume { get; }
        public string ClientSellsVolume { get; }
    }
}
