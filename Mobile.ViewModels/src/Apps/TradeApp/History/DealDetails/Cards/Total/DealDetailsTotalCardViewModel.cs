/*
 * Builds the summary card of the deal details screen. The constructor reads the deal's symbol,
 * filled volume, filled size and opening side. It formats them through the name translator, money
 * formatter and trade-side localizer. Results are fixed in get-only properties, and one visibility
 * flag comes from the fields visibility provider.
 */
using System.ComponentModel;
using Mobile.Domain.Deals;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.DealDetails;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Localization;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Total
{
    public sealed class DealDetailsTotalCardViewModel : ViewModel, IDealDetailsTotalCardViewModel, INotifyPropertyChanged
    {
        public DealDetailsTotalCardViewModel(
            IDeal deal,
            IMoneyFormatter moneyFormatter,
            ISymbolNameTranslatorService symbolNameTranslatorService,
            ITradeSideLocalizationService tradeSideLocalizationService,
            IDealDetailsFieldsVisibilityProvider dealDetailsFieldsVisibilityProvider)
        {
            var symbol = deal.Symbol;

            SymbolName = symbolNameTranslatorService.Translate(symbol.Name, false);
            SymbolDescription = symbol.Description;

            // The filled volume is labeled with the display name of the symbol's base asset.
            Volume = moneyFormatter.FormatWithPrefixAsSign(deal.FilledVolume, symbol.BaseAsset.DisplayName);

            // The quantity comes from the filled size, not the requested or opening size.
            Quantity = deal.FilledSize.Quantity.QuantityToStringWithPostfix(false);

            // Both Direction and DirectionString come from the opening side. The raw enum is kept
            // alongside its localized text, and this card does not show the closing side.
            Direction = deal.OpeningTradeSide;

            IsVolumeVisible = dealDetailsFieldsVisibilityProvider.IsFilledVolumeVisible;

            DirectionString = tradeSideLocalizationService.ToLocalizedString(deal.OpeningTradeSide);
        }

        public string SymbolName { get; }
        public string SymbolDescription { get; }
        public string DirectionString { get; }
        public TradeSide Direction { get; }
        public string Volume { get; }
        public string Quantity { get; }
        public bool IsVolumeVisible { get; }
    }
}
