/*
 * Drives a card that pages through autochartist results for the symbol in context, one time frame
 * at a time. Construction starts a singular async operation, restarted on each broker
 * configuration change. When autochartists are enabled and the repository and trader account are
 * ready, it loads all results for the symbol's alias and broker. Those results yield the sorted
 * distinct time frames, a selected frame (the saved default when present) and the subset for that
 * frame, whose first item is selected. Next and previous commands move an index through the
 * subset, and each selection goes to an async switcher and to a trade view model built from the
 * item's trade side.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.Autochartist;
using Mobile.Domain.Context;
using Mobile.Domain.Parameters;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Symbols;
using Mobile.Domain.TrendBars;
using Mobile.Domain.User;
using Mobile.ViewModels.Apps.Blotter.Items.Autochartist;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Apps.TradeApp.Autochartists.Details;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists
{
    [Export(InstanceKind.SharedInstance, typeof(ISymbolOverviewAutochartistsCardViewModel))]
    public sealed class SymbolOverviewAutochartistsCardViewModel : ViewModel, ISymbolOverviewAutochartistsCardViewModel
    {
        /// <summary>
        /// Index sentinels: 0 is the first item of the filtered subset; -1 means nothing is
        /// selected, which holds before any load and whenever the selected time frame has no
        /// results.
        /// </summary>
        private const int ZeroIndex = 0;
        private const int UnknownIndex = -1;

        /// <summary>
        /// Backing store for TimeFrames; it is cleared and refilled only when a load returns at
        /// least one result, so an empty reload leaves the previous time frames in place.
        /// </summary>
        private readonly RepositoryItemsCollection<Domain.TrendBars.TimeFrame> _timeFramesCollection = new RepositoryItemsCollection<Domain.TrendBars.TimeFrame>();
        private readonly ISymbolContext _symbolContext;
        private readonly ICalculatedField<bool> _areMultipleChartScreensPresented;
        private readonly IAutochartistDetailsViewModelFactory _autochartistDetailsViewModelFactory;
        private readonly IAutochartistPersistenceService _autochartistPersistenceService;
        private readonly IAutochartistRepository _autochartistRepository;
        private readonly IFactory<IAutochartist, IAutochartistViewModel> _autochartistViewModelFactory;
        /// <summary>
        /// Receives every newly created item view model. Its SwitchStarted and Switched events
        /// drive AutochartistViewModel, LastFullyLoadedAutochartistViewModel and the loading flag.
        /// </summary>
        private readonly IAsyncInitializationSwitcher _autochartistViewModelSwitcher;
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
        /// <summary>
        /// Wraps GetAutochartistsIfNeeded, so construction and each broker configuration change
        /// both go through Start on this same operation object.
        /// </summary>
        private readonly ISingularAsyncOperation _getAutochartistsIfNeededAsyncOperation;
        private readonly ICalculatedField<bool> _isVisible;
        private readonly INavigationService _navigationService;
        private readonly ICalculatedField<string> _selectedAutochartistAndCountString;
        private readonly ITradeViewModelFactory _tradeViewModelFactory;

        /// <summary>
        /// Empty rather than null, so Any and Length work before the first load completes.
        /// </summary>
        private IAutochartist[] _allAutochartists = { };
        private IAutochartistViewModel _autochartistViewModel;
        /// <summary>
        /// Subset of _allAutochartists whose Interval matches the selected time frame in minutes;
        /// _selectedAutochartistIndex points into this array.
        /// </summary>
        private IAutochartist[] _autochartistsWithSelectedTimeFrame = { };
        private bool _isLoadingAutoChartistImage;
        private IAutochartistViewModel _lastFullyLoadedAutochartistViewModel;
        private IAutochartist _selectedAutochartist;
        /// <summary>
        /// Starts at -1, so before any load the counter reads 0/0 and CanGoToPrevious is false.
        /// </summary>
        private int _selectedAutochartistIndex = UnknownIndex;
        private Domain.TrendBars.TimeFrame? _timeFrame;
        private IBlotterTradeViewModel _tradeViewModel;

        public SymbolOverviewAutochartistsCardViewModel(ISymbolContext symbolContext,
                                                        ISingularAsyncOperationFactory singularAsyncOperationFactory,
                                                        IAutochartistRepository autochartistRepository,
                                                        IFactory<IAutochartist, IAutochartistViewModel> autochartistViewModelFactory,
                                                        IMobileRelayCommandFactory mobileRelayCommandFactory,
                                                        IBrokerConfigurationRepository brokerConfigurationRepository,
                                                        IAutochartistDetailsViewModelFactory autochartistDetailsViewModelFactory,
                                                        INavigationService navigationService,
                                                        IAutochartistPersistenceService autochartistPersistenceService,
                                                        INavigationCommandFactory navigationCommandFactory,
                                                        IAsyncInitializationSwitcherFactory asyncInitializationSwitcherFactory,
                                                        IViewModelCollectionFactory viewModelCollectionFactory,
                                                        IFactory<Domain.TrendBars.TimeFrame, ISymbolOverviewAutochartistsCardViewModel, IAutochartistTimeFrameViewModel> autochartistTimeFrameViewModelFactory,
                                                        ICurrentTraderAccountProvider currentTraderAccountProvider,
                                                        ITradeViewModelFactory tradeViewModelFactory)
        {
            _symbolContext = symbolContext;
            _autochartistRepository = autochartistRepository;
            _autochartistViewModelFactory = autochartistViewModelFactory;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _autochartistDetailsViewModelFactory = autochartistDetailsViewModelFactory;
            _navigationService = navigationService;
            _autochartistPersistenceService = autochartistPersistenceService;
            _currentTraderAccountProvider = currentTraderAccountProvider;
            _tradeViewModelFactory = tradeViewModelFactory;

            _autochartistViewModelSwitcher = asyncInitializationSwitcherFactory.Create();
            // View models that the switcher discards are disposed here, so the card owns each view
            // model it passes to SwitchTo.
            _autochartistViewModelSwitcher.Discarded += vm => vm.Dispose();
            _autochartistViewModelSwitcher.SwitchStarted += AutochartistViewModelSwitchStarted;
            _autochartistViewModelSwitcher.Switched += AutochartistViewModelSwitched;

            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += OnBrokerConfigurationOnCurrentBrokerConfigurationChanged;

            // Starts from the empty initial result list, so IsVisible is false until a load
            // returns results and GetAutochartistsIfNeeded refreshes the field.
            _isVisible = CalculatedFields.CreateCalculatedField(this, nameof(IsVisible), CalculateIsVisible, CalculateIsVisible());
            // One-based position over the subset size; for example, index 2 in a 5-item subset
            // gives 3/5, and index -1 with no items gives 0/0.
            _selectedAutochartistAndCountString = CalculatedFields.CreateCalculatedField(this,
                                                                                         nameof(SelectedAutochartistAndCountString),
                                                                                         () => string.Format("{0}/{1}",
                                                                                                             checked(_selectedAutochartistIndex + 1),
                                                                                                             _autochartistsWithSelectedTimeFrame.Length));
            _areMultipleChartScreensPresented = CalculatedFields.CreateCalculatedField(this,
                                                                                       nameof(AreMultipleChartScreensPresented),
                                                                                       () => _autochartistsWithSelectedTimeFrame.Length > 1);
            // CanExecute for both paging commands is re-queried only in RefreshFlipCommands, which
            // runs after every selection change.
            NextAutochartistCommand = mobileRelayCommandFactory.Create(GoToNext, CanGoToNext);
            PreviousAutochartistCommand = mobileRelayCommandFactory.Create(GoToPrevious, CanGoToPrevious);
            ShowDetailsCommand = navigationCommandFactory.Create(ShowDetailsView);
            // Each time frame item view model is created with a reference to this card, and the
            // collection is wrapped for access from the UI thread.
            TimeFrames = viewModelCollectionFactory.Create(_timeFramesCollection, f => autochartistTimeFrameViewModelFactory.Create(f, this)).AsUIThreadCollection();

            _getAutochartistsIfNeededAsyncOperation = singularAsyncOperationFactory.Create(nameof(SymbolOverviewAutochartistsCardViewModel), GetAutochartistsIfNeeded);
            // Loading begins during construction and completes later, so every property and
            // command must handle the empty initial state.
            _getAutochartistsIfNeededAsyncOperation.Start();
        }

        public IUIThreadCollection<IAutochartistTimeFrameViewModel> TimeFrames { get; }
        public bool IsVisible => _isVisible.Value;
        public bool AreMultipleChartScreensPresented => _areMultipleChartScreensPresented.Value;

        public IAutochartistViewModel AutochartistViewModel
        {
            get => _autochartistViewModel;
            private set => SetProperty(ref _autochartistViewModel, value);
        }

        public IAutochartistViewModel LastFullyLoadedAutochartistViewModel
        {
            get => _lastFullyLoadedAutochartistViewModel;
            private set => SetProperty(ref _lastFullyLoadedAutochartistViewModel, value);
        }
        
        public bool IsLoadingAutochartistImage
        {
            get => _isLoadingAutoChartistImage;
            private set => SetProperty(ref _isLoadingAutoChartistImage, value);
        }

        public Domain.TrendBars.TimeFrame? TimeFrame
        {
            get => _timeFrame;
            private set => SetProperty(ref _timeFrame, value);
        }

        public string SelectedAutochartistAndCountString => _selectedAutochartistAndCountString.Value;
        public IMobileCommand NextAutochartistCommand { get; }
        public IMobileCommand PreviousAutochartistCommand { get; }
        public IMobileCommand ShowDetailsCommand { get; }

        public IBlotterTradeViewModel TradeViewModel
        {
            get => _tradeViewModel;
            private set => SetProperty(ref _tradeViewModel, value);
        }

        public event Action TimeFrameChanged;

        /// <summary>
        /// Stores the frame as this symbol's default, which CalculateTimeFrame prefers on later
        /// loads. It then rebuilds the subset, resets the selection to its first item and notifies
        /// listeners.
        /// </summary>
        public void SwitchTimeFrame(Domain.TrendBars.TimeFrame timeFrame)
        {
            TimeFrame = timeFrame;

            _autochartistPersistenceService.SetDefaultTimeFrame(_symbolContext.Value.Name, timeFrame);
            FilterAutochartistsByTimeFrame();

            TimeFrameChanged.Raise();
        }

        private void OnBrokerConfigurationOnCurrentBrokerConfigurationChanged()
        {
            _getAutochartistsIfNeededAsyncOperation.Start();
        }

        /// <summary>
        /// When a switch begins, the new view model is exposed at once and the loading flag is set.
        /// LastFullyLoadedAutochartistViewModel keeps the previous view model until Switched fires.
        /// </summary>
        private void AutochartistViewModelSwitchStarted(IAutochartistViewModel viewModel)
        {
            AutochartistViewModel = viewModel;
            IsLoadingAutochartistImage = true;
        }

        private void AutochartistViewModelSwitched(IAutochartistViewModel viewModel)
        {
            LastFullyLoadedAutochartistViewModel = viewModel;
            IsLoadingAutochartistImage = false;
        }

        private void ShowDetailsView()
        {
            // Opens details for whichever item the paging commands last selected, together with
            // the symbol's name.
            IAutochartistDetailsViewModel viewModel = _autochartistDetailsViewModelFactory.Create(_selectedAutochartist, _symbolContext.Value.Name, "autochartistWindow");

            _navigationService.Push(viewModel);
        }

        private bool CalculateIsVisible() => _allAutochartists.Any();
        /// <summary>
        /// Example: with 3 items, index 1 gives 3 &gt; 2, which is true; index 2 gives 3 &gt; 3,
        /// which is false, so Next is disabled on the last item.
        /// </summary>
        private bool CanGoToNext() => _autochartistsWithSelectedTimeFrame.Any() && _autochartistsWithSelectedTimeFrame.Length > checked(_selectedAutochartistIndex + 1);

        private void GoToNext()
        {
            if (!_autochartistsWithSelectedTimeFrame.Any())
            {
                return;
            }
            
            // Moves one step forward and creates a fresh item view model for the new selection;
            // the switcher's events then report when it is loaded.
            _selectedAutochartistIndex = checked(_selectedAutochartistIndex + 1);

            _selectedAutochartist = _autochartistsWithSelectedTimeFrame[_selectedAutochartistIndex];
            _autochartistViewModelSwitcher.SwitchTo(_autochartistViewModelFactory.Create(_selectedAutochartist));

            RefreshFlipCommands();
        }

        /// <summary>
        /// Only the index is checked, so Previous is disabled both at index 0 and at -1.
        /// </summary>
        private bool CanGoToPrevious() => _selectedAutochartistIndex > ZeroIndex;

        private void GoToPrevious()
        {
            if (!_autochartistsWithSelectedTimeFrame.Any())
            {
                return;
            }
            
            _selectedAutochartistIndex = checked(_selectedAutochartistIndex - 1);

            _selectedAutochartist = _autochartistsWithSelectedTimeFrame[_selectedAutochartistIndex];
            _autochartistViewModelSwitcher.SwitchTo(_autochartistViewModelFactory.Create(_selectedAutochartist));

            RefreshFlipCommands();
        }

        /// <summary>
        /// A pass stops early when the broker configuration hides autochartists or the current
        /// trader account has no broker name. In those cases the earlier results, visibility and
        /// selection stay as they were.
        /// </summary>
        private async Task GetAutochartistsIfNeeded(IPublicCancellationToken publicCancellationToken)
        {
            if (!_brokerConfigurationRepository.CurrentBrokerConfiguration.ShowAutochartists)
            {
                return;
            }

            // Waits until both the repository and the trader account provider report ready,
            // passing the operation's cancellation token.
            await ReadyStatusAsyncAwaiter.ReadyAsync(publicCancellationToken, new IReadyStatusProvider[] { _autochartistRepository, _currentTraderAccountProvider });

            string brokerName = _currentTraderAccountProvider.CurrentTraderAccount?.BrokerName;
            if (brokerName == null)
            {
                return;
            }

            LoadingAutochartistResult loadingAutochartistResult =
                await _autochartistRepository.GetAsync(_symbolContext.Value.AutochartistAlias, brokerName, publicCancellationToken);
            // Replaces the full result list. Time frames are computed before filtering because the
            // filter compares each result against TimeFrame.
            _allAutochartists = loadingAutochartistResult.Autochartists;

            CalculateTimeFrame();
            FilterAutochartistsByTimeFrame();

            _isVisible.Refresh();
        }

        private void CalculateTimeFrame()
        {
            // With no results, the time frame collection and TimeFrame are left untouched and no
            // change event is raised.
            if (!_allAutochartists.Any())
            {
                return;
            }

            _timeFramesCollection.Clear();
            // Each interval in minutes is converted to a time frame, then the frames are sorted
            // and deduplicated, so several results on one interval add a single entry.
            _timeFramesCollection.AddRange(_allAutochartists.Select(autochartist => autochartist.Interval.FromMinutesToTimeFrame())
                                                            .OrderBy(timeFrame => timeFrame)
                                                            .Distinct());

            Domain.TrendBars.TimeFrame? defaultTimeFrame = _autochartistPersistenceService.GetDefaultTimeFrameFor(_symbolContext.Value.Name);
            // Uses the saved default for this symbol only if it is among the loaded frames.
            // Otherwise it takes the first frame in sort order; the collection is non-empty here
            // because of the early return above.
            TimeFrame = defaultTimeFrame.HasValue && _timeFramesCollection.Contains(defaultTimeFrame.Value) ? defaultTimeFrame.Value : _timeFramesCollection.FirstOrDefault();

            TimeFrameChanged.Raise();
        }

        private void FilterAutochartistsByTimeFrame()
        {
            if (!_allAutochartists.Any())
            {
                return;
            }

            // Results are kept only when their Interval equals the selected time frame converted
            // to minutes.
            _autochartistsWithSelectedTimeFrame =
                _allAutochartists.Where(autochartist => autochartist.Interval == TimeFrame?.ToMinutes())
                                 .ToArray();
            _selectedAutochartist = _autochartistsWithSelectedTimeFrame.FirstOrDefault();
            _autochartistViewModelSwitcher.SwitchTo(_autochartistViewModelFactory.Create(_selectedAutochartist));
            // Index 0 selects the first item. An empty subset gives -1, which keeps both paging
            // commands disabled, since Any is false for Next and -1 > 0 is false for Previous.
            _selectedAutochartistIndex = _autochartistsWithSelectedTimeFrame.Any() ? ZeroIndex : UnknownIndex;

            RefreshFlipCommands();
        }

        private void RefreshFlipCommands()
        {
            // Runs after every selection change, so the counter, the multiple-screens flag and
            // both commands' CanExecute reflect the new index and subset.
            _selectedAutochartistAndCountString.Refresh();
            _areMultipleChartScreensPresented.Refresh();
            NextAutochartistCommand.RaiseCanExecuteChanged();
            PreviousAutochartistCommand.RaiseCanExecuteChanged();

            TryToCreateTradeViewModel();
        }

        private void TryToCreateTradeViewModel()
        {
            // With no selected item, the existing trade view model is kept.
            if (_selectedAutochartist == null)
            {
                return;
            }

            bool succeeded = _selectedAutochartist.TryToGetTradeSide(out Domain.Traders.TradeSide? tradeSide);
            // The trade view model is replaced only when the selected item yields a trade side,
            // and the old one is disposed before the new one is assigned; otherwise the earlier
            // trade view model stays.
            if (succeeded)
            {
                TradeViewModel?.Dispose();
                TradeViewModel = _tradeViewModelFactory.Create(_symbolContext, tradeSide.Value, "autochartistWindow#light");
            }
        }

        /// <summary>
        /// Detaches the named event handlers attached in the constructor, then disposes the
        /// commands, the switcher, the time frame collection, the load operation and the current
        /// trade view model.
        /// </summary>
        public void Dispose()
        {
            _autochartistViewModelSwitcher.SwitchStarted -= AutochartistViewModelSwitchStarted;
            _autochartistViewModelSwitcher.Switched -= AutochartistViewModelSwitched;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= OnBrokerConfigurationOnCurrentBrokerConfigurationChanged;

            NextAutochartistCommand.Dispose();
            PreviousAutochartistCommand.Dispose();
            ShowDetailsCommand.Dispose();

            _autochartistViewModelSwitcher.Dispose();
            TimeFrames.Dispose();
            _getAutochartistsIfNeededAsyncOperation.Dispose();

            TradeViewModel?.Dispose();
        }
    }
}
