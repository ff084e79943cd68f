/*
 * Builds the symbol card of the deal details screen from one deal. The constructor reads the
 * deal's symbol, translates its name, localizes the opening and closing trade sides and takes the
 * titles from broker-specific strings. Every value is stored once in a get-only property, so the
 * card reflects the deal as it was at construction.
 */
using System.ComponentModel;
using Mobile.Domain.Deals;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.DealDetails.Symbol;
using Mobile.ViewModels.Localization;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Symbol
{
    public sealed class DealDetailsSymbolCardViewModel : ViewModel, IDealDetailsSymbolCardViewModel, INotifyPropertyChanged
    {
        public DealDetailsSymbolCardViewModel(
            IDeal deal,
            ISymbolNameTranslatorService symbolNameTranslatorService,
            ITradeSideLocalizationService tradeSideLocalizationService,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider
        )
        {
            var symbol = deal.Symbol;

            SymbolName = symbolNameTranslatorService.Translate(symbol.Name, false);
            SymbolDescription = symbol.Description;

            OpeningDirection = tradeSideLocalizationService.ToLocalizedString(deal.OpeningTradeSide);
            // A deal with no closing trade side shows a dash instead of a localized side.
            ClosingDirection = deal.ClosingTradeSide.HasValue
                ? tradeSideLocalizationService.ToLocalizedString(deal.ClosingTradeSide.Value)
                : "-";

            SymbolNameTitle = brokerSpecificStringsProvider.Symbol;
            SymbolDescriptionTitle = brokerSpecificStringsProvider.SymbolDescription;

            // Visibility depends only on the deal closing a position. It does not depend on
            // whether ClosingTradeSide has a value, so a closing deal without a side shows the
            // dash.
            IsClosingDirectionVisible = deal.PositionImpact == PositionImpact.Closing;
        }

        public string SymbolNameTitle { get; }
        public string SymbolDescriptionTitle { get; }
        public string SymbolName { get; }
        public string SymbolDescription { get; }
        public string OpeningDirection { get; }
        public string ClosingDirection { get; }
        public bool IsClosingDirectionVisible { get; }
    }
}
