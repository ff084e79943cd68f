/*
 * Wraps one BBSP target chart sheet of a given ChartSheetKind around a content view model made by
 * the injected content factory. The factory class below builds these wrappers from per-call chart
 * and symbol contexts plus shared services. The sheet activates its content only while the chart's
 * selected sheet equals its own kind and deactivates it otherwise. It passes itself to the content
 * factory as the trade listener, so a trade clears the selected sheet, and a missing symbol closes
 * the screen.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Instrumentation.ContextWatcher;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.Symbols.Watcher;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets
{
    public sealed class BbspTargetChartSheetViewModel<TContentViewModel> : ViewModel,
        IBbspTargetChartSheetViewModel<TContentViewModel>, Common.Trade.ITargetTradeListener
        where TContentViewModel : IBbspTargetChartSheetContentViewModel
    {
        /// <summary>
        /// Created per instance and cancelled in Dispose.
        /// </summary>
        private readonly IPrivateCancellationToken _cancellationToken;

        private readonly ChartSheetKind _chartSheetKind;
        private readonly ICloseScreenService _closeScreenService;

        private readonly ISelectedTargetService<IBbspTarget> _selectedTargetService;
        private readonly IRepositoryContextWatcher<ISymbol> _symbolContextWatcher;
        private readonly IThreadSafeChartContext _threadSafeChartContext;

        public BbspTargetChartSheetViewModel(
            ChartSheetKind chartSheetKind,
            ICloseScreenService closeScreenService,
            ISymbolContext symbolContext,
            ISymbolContextWatcherFactory symbolContextWatcherFactory,
            ISelectedTargetService<IBbspTarget> selectedTargetService,
            IBbspTargetChartSheetContentViewModelFactory<TContentViewModel> targetChartSheetContentViewModelFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IThreadSafeChartContext threadSafeChartContext)
        {
            _chartSheetKind = chartSheetKind;
            _closeScreenService = closeScreenService;
            _selectedTargetService = selectedTargetService;
            _threadSafeChartContext = threadSafeChartContext;
            _cancellationToken = privateCancellationTokenFactory.Create();

            _symbolContextWatcher = symbolContextWatcherFactory.Create(symbolContext);
            // This is subscribed here and removed in Dispose; the handler closes the whole screen
            // through the close service.
            _symbolContextWatcher.ItemNotFound += OnSymbolNotFound;

            // Passing this as the listener routes trades from the content to OnTrade.
            ContentViewModel =
                targetChartSheetContentViewModelFactory.Create(symbolContext, _selectedTargetService, this);
            // There is no initial call to OnSelectedSheetChanged, so the content is neither
            // activated nor deactivated until the selected sheet first changes.
            _threadSafeChartContext.SelectedSheetContext.ChangedInMainThread += OnSelectedSheetChanged;
        }

        public TContentViewModel ContentViewModel { get; }

        public void OnTrade()
        {
            // A null selected sheet matches no kind, so every sheet listening to this context
            // deactivates its content.
            _threadSafeChartContext.SelectedSheetContext.SetValue(null);
        }

        private void OnSymbolNotFound()
        {
            _closeScreenService.Close();
        }

        private void OnSelectedSheetChanged()
        {
            ChartSheetKind? chartSheetKind = _threadSafeChartContext.SelectedSheetContext.MainThreadValue;
            // This is a nullable comparison. If this sheet was made for kind K, a selected value
            // of K activates the content, while any other kind or null deactivates it.
            if (chartSheetKind == _chartSheetKind)
            {
                ContentViewModel.Activate();
            }
            else
            {
                ContentViewModel.Deactivate();
            }
        }

        public void Dispose()
        {
            // The events are detached first, so no handler runs against the parts disposed below.
            _threadSafeChartContext.SelectedSheetContext.ChangedInMainThread -= OnSelectedSheetChanged;

            _symbolContextWatcher.ItemNotFound -= OnSymbolNotFound;

            // The factory hands the same selected target service to every sheet it creates, so
            // disposing one sheet clears the selected target for all of them.
            _selectedTargetService.Select(null);

            _symbolContextWatcher.Dispose();

            _cancellationToken.Cancel();

            ContentViewModel.Dispose();
        }
    }



    /// <summary>
    /// Holds the services shared by every sheet it creates. The sheet kind, chart context, symbol
    /// context and close service come in per call.
    /// </summary>
    public sealed class BbspTargetChartSheetViewModelFactory<TContentViewModel> :
        IBbspTargetChartSheetViewModelFactory<TContentViewModel>
        where TContentViewModel : IBbspTargetChartSheetContentViewModel
    {
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly ISelectedTargetService<IBbspTarget> _selectedTargetService;

        private readonly ISymbolContextWatcherFactory _symbolContextWatcherFactory;

        private readonly IBbspTargetChartSheetContentViewModelFactory<TContentViewModel>
            _targetChartSheetContentViewModelFactory;

        public BbspTargetChartSheetViewModelFactory(ISelectedTargetService<IBbspTarget> selectedTargetService,
            ISymbolContextWatcherFactory symbolContextWatcherFactory,
            IBbspTargetChartSheetContentViewModelFactory<TContentViewModel> targetChartSheetContentViewModelFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _selectedTargetService = selectedTargetService;
            _symbolContextWatcherFactory = symbolContextWatcherFactory;
            _targetChartSheetContentViewModelFactory = targetChartSheetContentViewModelFactory;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        public IBbspTargetChartSheetViewModel<TContentViewModel> Create(ChartSheetKind chartSheetKind,
            IThreadSafeChartContext threadSafeChartContext, ISymbolContext symbolContext,
            ICloseScreenService closeScreenService)
        {
            // The constructor's order differs from Create's parameters: the close service goes
            // second and the chart context last.
            return new BbspTargetChartSheetViewModel<TContentViewModel>(chartSheetKind, closeScreenService,
                symbolContext, _symbolContextWatcherFactory, _selectedTargetService,
                _targetChartSheetContentViewModelFactory, _privateCancellationTokenFactory, threadSafeChartContext);
        }
    }
}
