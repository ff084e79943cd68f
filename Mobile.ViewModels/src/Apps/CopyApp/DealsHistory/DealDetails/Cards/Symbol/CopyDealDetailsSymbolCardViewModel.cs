/*
 * Builds the symbol card of a copy deal details page, computing everything once in the
 * constructor. It holds the translated symbol name, the description, the localized opening and
 * closing directions and the broker-specific row titles.
 */
using Mobile.Domain.Copy.StrategyProviders.History;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.DealDetails.Symbol;
using Mobile.ViewModels.Localization;

namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.Cards.Symbol;

public class CopyDealDetailsSymbolCardViewModel : ViewModel, IDealDetailsSymbolCardViewModel
{
    public CopyDealDetailsSymbolCardViewModel(
        ICopyDeal deal,
        ISymbolNameTranslatorService symbolNameTranslatorService,
        ITradeSideLocalizationService tradeSideLocalizationService,
        IBrokerSpecificStringsProvider brokerSpecificStringsProvider)
    {
        // Both directions come from extension methods on the deal and are localized separately, so
        // the card always shows both and IsClosingDirectionVisible is fixed to true.
        var openingDirection = deal.GetOpeningDirection();
        var closingDirection = deal.GetClosingDirection();

        SymbolName = symbolNameTranslatorService.Translate(deal.Symbol.Name, false);
        SymbolDescription = deal.Symbol.Description;
        OpeningDirection = tradeSideLocalizationService.ToLocalizedString(openingDirection);
        ClosingDirection = tradeSideLocalizationService.ToLocalizedString(closingDirection);

        // Titles vary by broker and come from the broker strings provider rather than fixed text.
        SymbolNameTitle = brokerSpecificStringsProvider.Symbol;
        SymbolDescriptionTitle = brokerSpecificStringsProvider.SymbolDescription;
    }

    public string SymbolNameTitle { get; }

    public string SymbolDescriptionTitle { get; }

    public string SymbolName { get; }

    public string SymbolDescription { get; }

    public string OpeningDirection { get; }

    public string ClosingDirection { get; }

    public bool IsClosingDirectionVisible => true;
}
