/*
 * Hosts the copy deal details page. Each navigation gets a new instance, which takes the deal and
 * currency info as its parameter and builds its six cards through the card factory in
 * InitializeAsync. Until initialization succeeds, the card properties are null, the title is empty
 * and IsLoading is true. A missing deal or currency info closes the page and leaves them that way.
 * A single RaiseAllPropertiesChanged call at the end tells bindings about the filled properties.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Copy.StrategyProviders.History;
using Mobile.Domain.Symbols;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.Cards;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.Cards.Volume;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.DealDetails.Info;
using Mobile.ViewModels.DealDetails.Price;
using Mobile.ViewModels.DealDetails.ResultsAndFee;
using Mobile.ViewModels.DealDetails.Symbol;
using Mobile.ViewModels.DealDetails.Time;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails;

/// <summary>
/// InstanceKind.Multiple gives each page its own view model, so cards and title are not shared
/// between pages.
/// </summary>
[Export(InstanceKind.Multiple, typeof(CopyDealDetailsPageViewModel))]
public class CopyDealDetailsPageViewModel : PageViewModel<CopyDealDetailsPageViewModelParameter>, ICopyDealDetailsPageViewModel
{
    private readonly ICopyDealDetailsCardViewModelsFactory _copyDealDetailsCardViewModelsFactory;
    private readonly INavigationService _navigationService;
    private string _title = string.Empty;

    public bool IsLoading { get; private set; } = true;

    public CopyDealDetailsPageViewModel(
        IMainThreadDispatcher mainThreadDispatcher,
        IPrivateCancellationTokenFactory privateCancellationTokenFactory,
        INavigationService navigationService,
        ICopyDealDetailsCardViewModelsFactory copyDealDetailsCardViewModelsFactory,
        IValidationAdapterFactory validationAdapterFactory)
        : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
    {
        _navigationService = navigationService;
        _copyDealDetailsCardViewModelsFactory = copyDealDetailsCardViewModelsFactory;
    }

    public override string AnalyticScreenId => "CopyDealDetails";

    public override string Title => _title;

    public IDealDetailsSymbolCardViewModel SymbolCardViewModel { get; private set; } = null!;

    public ICopyDealDetailsVolumeCardViewModel VolumeCardViewModel { get; private set; } = null!;

    public IDealDetailsPriceCardViewModel PriceCardViewModel { get; private set; } = null!;

    public IDealDetailsInfoCardViewModel InfoCardViewModel { get; private set; } = null!;

    public IDealDetailsTimeCardViewModel TimeCardViewModel { get; private set; } = null!;

    public IDealDetailsResultsAndFeeCardViewModel ResultsAndFeeCardViewModel { get; private set; } = null!;

    protected override async Task InitializeAsync(CopyDealDetailsPageViewModelParameter parameters, IPublicCancellationToken cancellationToken)
    {
        await base.InitializeAsync(parameters, cancellationToken);

        var copyDeal = parameters.CopyDeal;
        var providerCurrencyInfo = parameters.ProviderCurrencyInfo;

        // Both values are needed: every card takes the deal, and the results card also takes the
        // currency info, so either one missing closes the page.
        if (copyDeal is null || providerCurrencyInfo is null)
        {
            _navigationService.TryDisposeAndClose(this);
            // Returning here keeps every card null, which Dispose allows for.
            return;
        }

        // The title uses the same DID0 format as the info card's DealID, so both show the deal id
        // the same way.
        _title = string.Format(UniversalStrings.DID0, copyDeal.DealId);
        IsLoading = false;

        SymbolCardViewModel = _copyDealDetailsCardViewModelsFactory.CreateSymbolCard(copyDeal);
        VolumeCardViewModel = _copyDealDetailsCardViewModelsFactory.CreateVolumeCard(copyDeal);
        PriceCardViewModel = _copyDealDetailsCardViewModelsFactory.CreatePriceCard(copyDeal);
        InfoCardViewModel = _copyDealDetailsCardViewModelsFactory.CreateInfoCard(copyDeal);
        TimeCardViewModel = _copyDealDetailsCardViewModelsFactory.CreateTimeCard(copyDeal);
        ResultsAndFeeCardViewModel = _copyDealDetailsCardViewModelsFactory.CreateResultsCard(copyDeal, providerCurrencyInfo);

        // The private setters raise no per-property notifications, so this one call tells bindings
        // that the title, loading flag and all cards changed.
        RaiseAllPropertiesChanged();
    }

    public override void Dispose()
    {
        // Base disposal runs first, and the null-conditional covers a page that closed before its
        // info card was created.
        base.Dispose();
        InfoCardViewModel?.Dispose();
    }
}
