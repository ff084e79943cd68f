/*
 * Loads one deal by its identifier and builds the card view models that a deal-details page binds
 * to. InitializeAsync sets the title from the identifier first. It then awaits the deal, its
 * offsets and up to two opposite prices, creates the cards and finally clears IsLoading. Cards
 * that depend on offsets are created only when the offsets request succeeds. The page also listens
 * to the trading account repository: once that repository has reported ready, a login change
 * disposes and closes the page. Dispose unsubscribes both handlers and disposes the optional
 * cards.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Tasks;
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Deals;
using Mobile.Domain.Extensions;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Total;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Tablet;
using Mobile.ViewModels.DealDetails.Info;
using Mobile.ViewModels.DealDetails.Price;
using Mobile.ViewModels.DealDetails.ResultsAndFee;
using Mobile.ViewModels.DealDetails.Symbol;
using Mobile.ViewModels.DealDetails.Time;
using Mobile.ViewModels.DealDetails.Volume;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails
{
    [Export(InstanceKind.Shareable, typeof(IDealDetailsViewModel), typeof(DealDetailsViewModel))]
    public sealed class DealDetailsViewModel : PageViewModel<DealDetailsViewModelParameters>, IDealDetailsViewModel
    {
        private readonly IDealDetailsCardViewModelsFactory _cardViewModelsFactory;
        private readonly IDealByIdService _dealByIdService;
        private readonly IDealOffsetsRequester _dealOffsetsRequester;
        private readonly IDealOppositePriceRequester _dealOppositePriceRequester;
        private readonly INavigationService _navigationService;
        private readonly ITabletFullScreenChartContext _tabletFullScreenChartContext;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        /// <summary>
        /// False until the account repository has been ready at least once. Until then, login
        /// changes are ignored instead of closing the page.
        /// </summary>
        private Boolean _allowClose;
        /// <summary>
        /// Assigned only after every request in InitializeAsync has finished, so it stays null when
        /// loading is cancelled or the deal is not found.
        /// </summary>
        private IDeal? _deal = null;
        private String _title = String.Empty;

        /// <summary>
        /// Starts true and is cleared only at the very end of InitializeAsync. A cancelled load or
        /// a missing deal leaves it true.
        /// </summary>
        public Boolean IsLoading { get; private set; } = true;

        public DealDetailsViewModel(
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IDealByIdService dealByIdService,
            ITabletFullScreenChartContext tabletFullScreenChartContext,
            IDealDetailsCardViewModelsFactory cardViewModelsFactory,
            IDealOffsetsRequester dealOffsetsRequester,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            INavigationService navigationService,
            IValidationAdapterFactory validationAdapterFactory,
            IDealOppositePriceRequester dealOppositePriceRequester)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
            _dealByIdService = dealByIdService;
            _tabletFullScreenChartContext = tabletFullScreenChartContext;
            _cardViewModelsFactory = cardViewModelsFactory;
            _dealOffsetsRequester = dealOffsetsRequester;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _navigationService = navigationService;
            _dealOppositePriceRequester = dealOppositePriceRequester;

            // Seeding from the current IsReady covers a repository that is already ready, because
            // IsReadyChanged only reports later transitions.
            _allowClose = _tradingAccountInfoRepository.IsReady;
            _tradingAccountInfoRepository.IsReadyChanged += OnTradingAccountInfoRepositoryIsReadyChanged;
            _tradingAccountInfoRepository.TradingAccountInfo.LoginChanged += OnTradingAccountLoginChanged;
        }

        public override String AnalyticScreenId => "DealDetails";
        public override String Title => _title;

        /// <summary>
        /// These stay null until InitializeAsync assigns them. Price, info and closing cards stay
        /// null when offsets fail, and the total card stays null for deals that do not open a
        /// position.
        /// </summary>
        public IDealDetailsSymbolCardViewModel SymbolCardViewModel { get; private set; } = null!;
        public IDealDetailsVolumeCardViewModel VolumeCardViewModel { get; private set; } = null!;
        public IDealDetailsPriceCardViewModel? PriceCardViewModel { get; private set; } = null;
        public IDealDetailsInfoCardViewModel? InfoCardViewModel { get; private set; } = null;
        public IDealDetailsTimeCardViewModel TimeCardViewModel { get; private set; } = null!;
        public IDealDetailsResultsAndFeeCardViewModel ResultsAndFeeCardViewModel { get; private set; } = null!;
        public IDealDetailsTotalCardViewModel? TotalCardViewModel { get; private set; } = null!;
        public IDealDetailsClosingDealMapCardViewModel? ClosingDealCardViewModel { get; private set; } = null!;

        protected override async Task InitializeAsync(DealDetailsViewModelParameters parameters,
            IPublicCancellationToken cancellationToken)
        {
            var dealId = parameters.DealId;
            // The title needs only the identifier, so it is published before any awaits and the
            // page has a header while loading.
            _title = String.Format(LocalizedStrings.UniversalStrings.DID0, dealId);
            RaisePropertyChanged(nameof(Title));

            await _dealByIdService.ReadyAsync(cancellationToken);
            var dealResult = await _dealByIdService.GetEntity(dealId, cancellationToken);
            // Returning here leaves every card unset and IsLoading true.
            if (cancellationToken.IsCanceled) return;

            var deal = dealResult.Entity;
            // A missing deal also ends loading silently, with no cards and IsLoading still true.
            if (deal is null) return;

            await _dealOffsetsRequester.ReadyAsync(cancellationToken);
            // The result is kept rather than unwrapped, so a failed offsets request does not stop
            // the page. Only the cards inside the Ok branch below depend on it.
            var offsetsResult = await _dealOffsetsRequester.RequestDealOffsetList(dealId, cancellationToken);

            await _dealOppositePriceRequester.ReadyAsync(cancellationToken);
            // The entry-side opposite price is requested at the position open time only when that
            // time exists; otherwise the price card receives null.
            var oppositeEntryPrice = deal.PositionOpenTime is not null
                ? await _dealOppositePriceRequester.RequestPrice(deal.Symbol, deal.OpeningTradeSide, deal.PositionOpenTime.Value, cancellationToken)
                : null;
            await _dealOppositePriceRequester.ReadyAsync(cancellationToken);
            // The closing-side price uses the deal's execution time and is requested only for
            // deals with a closing side; otherwise it is null.
            var oppositeClosingPrice = deal.ClosingTradeSide is not null
                ? await _dealOppositePriceRequester.RequestPrice(deal.Symbol, deal.ClosingTradeSide.Value, deal.ExecutionTimeUtc, cancellationToken)
                : null;

            _deal = deal;

            // Points the tablet full-screen chart at this deal's symbol.
            _tabletFullScreenChartContext.ChangeSymbol(_deal.Symbol);
            SymbolCardViewModel = _cardViewModelsFactory.CreateSymbolCard(deal);
            VolumeCardViewModel = _cardViewModelsFactory.CreateVolumeCard(deal);

            if (offsetsResult is Ok<IDealOffsets> offsetsOkResult)
            {
                InfoCardViewModel = _cardViewModelsFactory.CreateInfoCard(deal, offsetsOkResult.Value);
                PriceCardViewModel = _cardViewModelsFactory.CreatePriceCard(deal, offsetsOkResult.Value, oppositeEntryPrice, oppositeClosingPrice);

                // The closing card is built only for a deal that closes a position on a symbol
                // that is not archived and that has close details. It is initialized here, before
                // the page stops loading.
                if (deal is { PositionImpact: PositionImpact.Close, Symbol: { IsArchived: false }, ClosePositionDetails: not null })
                {
                    ClosingDealCardViewModel = _cardViewModelsFactory.CreateClosingDealCard(deal, offsetsOkResult.Value);
                    await ClosingDealCardViewModel.InitializeAsync(cancellationToken);
                }
            }

            TimeCardViewModel = _cardViewModelsFactory.CreateTimeCard(deal);
            ResultsAndFeeCardViewModel = _cardViewModelsFactory.CreateResultsCard(deal);

            // Only opening deals get a total card; for close or other impacts TotalCardViewModel
            // keeps its initial value.
            if (deal.PositionImpact == PositionImpact.Open)
            {
                TotalCardViewModel = _cardViewModelsFactory.CreateTotalCard(deal);
            }

            // The price card is initialized last, after every card exists, and only when offsets
            // succeeded.
            if (PriceCardViewModel is not null)
            {
                await PriceCardViewModel.Initialize(cancellationToken);
            }

            IsLoading = false;
            // One notification for all properties, sent after IsLoading is cleared, lets bindings
            // pick up every card at once.
            RaiseAllPropertiesChanged();
        }

        private void OnTradingAccountLoginChanged()
        {
            if (!_allowClose) return;

            // Disposes and closes this page when the logged-in account changes, provided the
            // repository has already been ready.
            _navigationService.TryDisposeAndClose(this);
        }

        private void OnTradingAccountInfoRepositoryIsReadyChanged()
        {
            // Only a true report sets the flag; later not-ready reports never reset it.
            if (_tradingAccountInfoRepository.IsReady)
            {
                _allowClose = true;
            }
        }

        public override void Dispose()
        {
            // Both handlers are detached so the repository stops calling back into a disposed page
            // and no longer references it.
            _tradingAccountInfoRepository.TradingAccountInfo.LoginChanged -= OnTradingAccountLoginChanged;
            _tradingAccountInfoRepository.IsReadyChanged -= OnTradingAccountInfoRepositoryIsReadyChanged;
            // Only the three optional cards are disposed here; the other cards are not disposed by
            // this method.
            PriceCardViewModel?.Dispose();
            InfoCardViewModel?.Dispose();
            ClosingDealCardViewModel?.Dispose();
            base.Dispose();
        }
    }
}
