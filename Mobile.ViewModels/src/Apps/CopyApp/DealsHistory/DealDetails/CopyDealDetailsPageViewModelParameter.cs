/*
 * Carries the navigation input of the copy deal details page, and either value may be null.
 */
using Mobile.Domain.Copy.StrategyProviders.History;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails;

public class CopyDealDetailsPageViewModelParameter
{
    public ICopyDeal? CopyDeal { get; init; }
    public IAssetInfo? ProviderCurrencyInfo { get; init; }
}
