/*
 * Loads the lead economic event for the context's symbol and exposes it as a disposable info view
 * model, which drives both visibility and the details command. Loading runs through a singular
 * async operation. It starts once in the constructor and again whenever the symbol changes or the
 * calendar repository reports ready. Each run waits for readiness, queries today and tomorrow by
 * base and quote asset names, and replaces the current info view model. Dispose detaches both
 * triggers before disposing the operation, so no reload can start afterwards.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Tools.Cancellation;
using Mobile.Domain.Async;
using Mobile.Domain.Context;
using Mobile.Domain.EconomicCalendar;
using Mobile.Domain.EconomicCalendar.Repositories;
using Mobile.Domain.EconomicCalendar.TimeFilter;
using Mobile.Domain.Extensions;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.News;
using Mobile.ViewModels.Apps.TradeApp.News.Timeline;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// News card of the symbol overview: the first economic event of today and tomorrow for the
    /// symbol's assets, high volatility first. The card is hidden while there is no such event.
    /// </summary>
    public sealed class SymbolOverviewNewsCardViewModel : ViewModel, ISymbolOverviewNewsCardViewModel, System.IDisposable
    {
        private readonly IEconomicCalendarRepository _economicCalendarRepository;
        private readonly ISingularAsyncOperation _loadOperation;
        private readonly INewsInfoViewModelFactory _newsInfoViewModelFactory;
        private readonly INavigationService _navigationService;
        private readonly INewsNavigationService _newsNavigationService;
        private readonly ISymbolContext _symbolContext;
        /// <summary>
        /// Owned by the card: the setter disposes the previous instance, and Dispose releases the
        /// last one.
        /// </summary>
        private INewsInfoViewModel _mainNewsInfoViewModel;

        public SymbolOverviewNewsCardViewModel(ISymbolContext symbolContext,
            IEconomicCalendarRepository economicCalendarRepository,
            INewsInfoViewModelFactory newsInfoViewModelFactory,
            INewsNavigationService newsNavigationService,
            INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory,
            ISingularAsyncOperationFactory singularAsyncOperationFactory)
        {
            _symbolContext = symbolContext;
            _economicCalendarRepository = economicCalendarRepository;
            _newsInfoViewModelFactory = newsInfoViewModelFactory;
            _newsNavigationService = newsNavigationService;
            _navigationService = navigationService;

            // More events needs only a symbol, while details need a loaded event; the property
            // setter re-raises the second predicate.
            MoreEventsCommand = navigationCommandFactory.Create(ShowMoreEvents, () => _symbolContext.Value != null);
            ShowDetailsCommand = navigationCommandFactory.Create(ShowDetails, () => MainNewsInfoViewModel != null);

            _loadOperation = singularAsyncOperationFactory.Create(nameof(SymbolOverviewNewsCardViewModel), LoadAsync);
            _symbolContext.ValueChanged += Reload;
            _economicCalendarRepository.Ready += Reload;
            _loadOperation.Start();
        }

        public bool IsVisible => MainNewsInfoViewModel != null;

        public INewsInfoViewModel MainNewsInfoViewModel
        {
            get => _mainNewsInfoViewModel;
            // Disposes the outgoing view model before storing the new one, then notifies both
            // bound properties and the details command, so the card and its button update
            // together.
            private set
            {
                _mainNewsInfoViewModel?.Dispose();
                _mainNewsInfoViewModel = value;
                RaisePropertyChanged(nameof(MainNewsInfoViewModel));
                RaisePropertyChanged(nameof(IsVisible));
                ShowDetailsCommand.RaiseCanExecuteChanged();
            }
        }

        public IMobileCommand MoreEventsCommand { get; }

        public IMobileCommand ShowDetailsCommand { get; }

        private void Reload() => _loadOperation.Start();

        private async Task LoadAsync(IPublicCancellationToken cancellationToken)
        {
            ISymbol symbol = _symbolContext.Value;
            // Without a symbol the run ends early, and the previous event, if any, stays shown.
            if (symbol == null)
                return;

            await _economicCalendarRepository.ReadyAsync(cancellationToken);
            var result = await _economicCalendarRepository.GetAsync(symbol.BaseAsset?.Name, symbol.QuoteAsset?.Name,
                DateTimeFilter.TodayAndTomorrow, true, cancellationToken);
            // A canceled or failed query leaves the current event in place instead of clearing the
            // card.
            if (cancellationToken.IsCanceled || !result.Succeed)
                return;

            // Null or empty events yield null, which hides the card; for events A then B, A
            // becomes the lead event.
            IEconomicEventInfo mainEvent = result.Events?.FirstOrDefault();
            MainNewsInfoViewModel = mainEvent == null ? null : _newsInfoViewModelFactory.Create(mainEvent, true);
        }

        private void ShowMoreEvents()
        {
            ISymbol symbol = _symbolContext.Value;
            // Relies on the command's predicate for a non-null symbol; either asset name may still
            // be null.
            _navigationService.Push(typeof(NewsTimelineViewModel), new NewsTimelineViewModelParameters
            {
                BaseAssetName = symbol.BaseAsset?.Name,
                QuoteAssetName = symbol.QuoteAsset?.Name,
                SymbolName = symbol.Name
            });
        }

        private void ShowDetails()
        {
            IEconomicEventInfo eventInfo = MainNewsInfoViewModel?.EconomicEventInfo;
            // Re-read at execution, because a reload may have replaced or cleared the event after
            // the command was enabled.
            if (eventInfo != null)
                _newsNavigationService.PushDetailsScreen(eventInfo);
        }

        public void Dispose()
        {
            _symbolContext.ValueChanged -= Reload;
            _economicCalendarRepository.Ready -= Reload;
            _loadOperation.Dispose();
            _mainNewsInfoViewModel?.Dispose();
            MoreEventsCommand.Dispose();
            ShowDetailsCommand.Dispose();
        }
    }
}
