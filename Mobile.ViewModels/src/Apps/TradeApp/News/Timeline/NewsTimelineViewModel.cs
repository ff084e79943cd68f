/*
 * Backs the news timeline page for one symbol. After initialization it loads events for the
 * symbol's base and quote assets under the current time filter, groups them and shows them as a
 * list of header and event view models. Raw items live in a repository items collection; a view
 * model collection projects each one through the news item factory, and the UI binds to a
 * main-thread wrapper of that projection. Loading runs in a singular async operation, started by
 * initialization, a filter change from the action button dialog, or the repository becoming ready.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.EconomicCalendar;
using Mobile.Domain.EconomicCalendar.Repositories;
using Mobile.Domain.EconomicCalendar.TimeFilter;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Collections;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.TradeApp.News.Timeline
{
    [Export(InstanceKind.MultipleInstance, typeof(INewsTimelineViewModel), typeof(NewsTimelineViewModel))]
    public class NewsTimelineViewModel : PageViewModel<NewsTimelineViewModelParameters>, INewsTimelineViewModel
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("NewsTimelineViewModel");
		private readonly IPrivateCancellationToken _cancellationToken;
		private readonly IEconomicCalendarRepository _economicCalendarRepository;
		private readonly ISingularAsyncOperation _getNewsOperation;
		/// <summary>
		/// Source of truth for the list. GetNewsAsync replaces its contents, and both the projected
		/// view models and the scroll index source are built on it.
		/// </summary>
		private readonly IRepositoryItemsCollection<IEconomicCalendarItemInfo> _items;
		private readonly INewsNavigationService _newsNavigationService;
		private readonly IViewModelCollection<INewsInfoViewModelBase> _newsViewModelCollection;
		private readonly IMobileThreadSafeField<int?> _selectedEventIndex;
		private readonly ISelectNewsFilterDialogService _selectNewsFilterDialogService;
		private readonly ICalculatedField<bool> _showNoEvents;
		private readonly ITimeLineNewsProvider _timeLineNewsProvider;
		private string _baseAssetName;
		/// <summary>
		/// Starts as Everywhere and changes only through the filter dialog; every load reads it.
		/// </summary>
		private DateTimeFilter _filter;
		private string _quoteAssetName;
		private string _symbolName;
		private string _title;

		public NewsTimelineViewModel(
			ITimeLineNewsProvider timeLineNewsProvider,
			IEconomicCalendarRepository economicCalendarRepository,
			INewsItemViewModelFactory newsItemViewModelFactory,
			ISingularAsyncOperationFactory singularAsyncOperationFactory,
			IViewModelCollectionFactory viewModelCollectionFactory,
			IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory,
			IMainThreadDispatcher mainThreadDispatcher,
			INewsNavigationService newsNavigationService,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			ISelectNewsFilterDialogService selectNewsFilterDialogService,
            IFactory<IRepositoryItemsCollection<IEconomicCalendarItemInfo>, INextNewsItemIndexValueSource> nextNewsItemIndexValueSourceFactory,
            IValidationAdapterFactory validationAdapterFactory)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
            _timeLineNewsProvider = timeLineNewsProvider;
            _economicCalendarRepository = economicCalendarRepository;
            _selectNewsFilterDialogService = selectNewsFilterDialogService;
            _newsNavigationService = newsNavigationService;
            _items = repositoryItemsCollectionFactory.Create<IEconomicCalendarItemInfo>();
            // Each item in _items is turned into a header or event view model by the news item
            // factory.
            _newsViewModelCollection =
                viewModelCollectionFactory.Create<IEconomicCalendarItemInfo, INewsInfoViewModelBase>(
                    _items, newsItemViewModelFactory.Create);
            _getNewsOperation =
                singularAsyncOperationFactory.Create(nameof(NewsTimelineViewModel), GetNewsAsync);
            Items = _newsViewModelCollection.AsUIThreadCollection();
            _cancellationToken = privateCancellationTokenFactory.Create();
            _filter = DateTimeFilter.Everywhere;

            ActionButtonCommand = new ActionButtonCommand(
                new AsyncMobileRelayCommand(AddFilter), 
                ActionButtonType.AddNewsFilter, 
                () => MobileStrings.Filter);

            // True only once the page is initialized and the list is empty, so the empty state
            // isn't shown before the first load. It is refreshed explicitly after each successful
            // load.
            _showNoEvents =
                this.CreateCalculatedField("ShowNoEvents", () => _items.Count == 0 && IsInitialized);
            // Setting the index calls ShowDetails with the new value.
            _selectedEventIndex =
                this.CreateMutable<int?>(null, ShowDetails);

            var nextNewsItemIndex = nextNewsItemIndexValueSourceFactory.Create(_items);
            IndexToScroll = nextNewsItemIndex.ToThreadSafeViewModel();

            // A repository that becomes ready later triggers a reload. The handler is removed in
            // Dispose.
            _economicCalendarRepository.Ready += OnEconomicCalendarRepositoryReady;
        }

        public int? SelectedEventIndex
        {
            get => _selectedEventIndex.Get();
            set => _selectedEventIndex.Set(value, nameof(SelectedEventIndex));
        }

        public UIThreadCollection<INewsInfoViewModelBase> Items { get; }

        public IValueSourceViewModel<int?> IndexToScroll { get; }

        public bool ShowNoEvents => _showNoEvents.Value;

        public IActionButtonCommand ActionButtonCommand { get; }

        public override string Title => _title;

        public override string AnalyticScreenId => "NewsTimeline";

        private async Task AddFilter()
        {
            // Opens with the current filter preselected. A cancelled or failed dialog leaves both
            // the filter and the list unchanged.
            var dialogResult = await _selectNewsFilterDialogService.Show(_filter);
            if (!dialogResult.IsSuccess)
            {
                return;
            }
            _filter = dialogResult.Value;

            _getNewsOperation.Start();
        }

        private void ShowDetails(int? selectedIndex)
        {
            // Null, negative or out-of-range indexes are ignored, which also covers the null
            // written back below.
            if (selectedIndex == null || selectedIndex < 0 || selectedIndex >= Items.Count)
            {
                return;
            }

            var news = _newsViewModelCollection?.ElementAt(selectedIndex.Value);

            // Header rows are not INewsInfoViewModel, so selecting them does nothing.
            if (!(news is INewsInfoViewModel newsInfoViewModel))
            {
                return;
            }

            var newsInfo = newsInfoViewModel.EconomicEventInfo;
            _newsNavigationService.PushDetailsScreen(newsInfo);

            // Clearing the selection calls ShowDetails again with null, which returns at once
            // without navigating.
            SelectedEventIndex = null;
        }

        protected override async Task InitializeAsync(
            NewsTimelineViewModelParameters parameters,
            IPublicCancellationToken cancellationToken)
		{
			await base.InitializeAsync(parameters, cancellationToken);

			_baseAssetName = parameters.BaseAssetName;
			_quoteAssetName = parameters.QuoteAssetName;
			_symbolName = parameters.SymbolName;
			// Title is a plain field behind an override, so its change must be raised by hand.
			_title = string.Format(MobileStrings._0__Calendar, parameters.SymbolName);
			RaisePropertyChanged(nameof(Title));

			// Asset names and title are stored before the load starts, because GetNewsAsync reads
			// them.
			_getNewsOperation.Start();
        }

        private async Task GetNewsAsync(IPublicCancellationToken cancellationToken)
        {
            await _economicCalendarRepository.ReadyAsync(cancellationToken);

            var result = await _economicCalendarRepository
                .GetAsync(_baseAssetName, _quoteAssetName, _filter, true, cancellationToken);
            // On failure the previous items stay on screen and ShowNoEvents is not refreshed.
            if (!result.Succeed)
            {
                return;
            }

            var events = result.Events.NotNull();
            // Duplicates are removed using the events' own equality. For example, five events with
            // one repeated become four: the raw list is logged with ids and times, and loading
            // continues with the four.
            var eventsDistinct = events.Distinct().ToArray();

            if (events.Length != eventsDistinct.Length)
            {
                _logger.Info($"CTXM-10666. symbolName:{_symbolName}, assets: {_baseAssetName.ToStringOrNullValue()} {_quoteAssetName.ToStringOrNullValue()} Events:\n{events.Select(e => $"id:{e.Id} time:{e.UtcDateTime}").JoinToString(System.Environment.NewLine)}");

                _logger.DevError("CTXM-10666 This collection should contain unique elements.");
            }    

            await _timeLineNewsProvider.ReadyAsync(cancellationToken);
            // Grouping happens after deduplication, so groups are built only from unique events.
            var newsList = _timeLineNewsProvider.GetNewsWithGroups(eventsDistinct);

            // The list is cleared and refilled, then the empty-state flag is recomputed because it
            // reads _items.Count.
            _items.Clear();
            _items.AddRange(newsList);
            _showNoEvents.Refresh();
        }

        private void OnEconomicCalendarRepositoryReady()
        {
            // Before initialization the asset names are unset, and InitializeAsync starts the load
            // itself.
            if (IsInitialized)
            {
                _getNewsOperation.Start();
            }
        }

        public override void Dispose()
        {
            // Unsubscribing first keeps a late Ready event from starting a load during teardown.
            _economicCalendarRepository.Ready -= OnEconomicCalendarRepositoryReady;
            _cancellationToken.Cancel();

            IndexToScroll.Dispose();
            _getNewsOperation.Dispose();
            Items.Dispose();
            ActionButtonCommand.Dispose();
            _selectedEventIndex.Dispose();

            base.Dispose();
        }
    }
}
