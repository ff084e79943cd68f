/*
 * Holds the set of tool panels shown on a full-screen chart and decides which one is active. The
 * constructor builds six child panel view models from the injected factories and then subscribes
 * to three main-thread change events on the shared chart context. When the selected price item
 * changes, its runtime type chooses the panel. When the selected drawing id changes, the handler
 * switches between the drawing panel and the main panel and closes any sheet tied to drawings. The
 * SelectedToolsPanel property reads the active panel from the context and updates when that
 * context reports a change. Dispose removes the three handlers and then disposes all six child
 * panels.
 */
using System.Runtime.CompilerServices;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Context;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Core.Container;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public sealed class ChartToolsPanelViewModel : ViewModel, IChartToolsPanelViewModel
    {
        /// <summary>
        /// Cached copy of SelectedToolsPanelContext.MainThreadValue; it is re-read only when
        /// Refresh is called in OnSelectedToolsPanelContextValueChanged.
        /// </summary>
        private readonly ICalculatedField<SelectedToolsPanel> _selectedToolsPanelField;
        private readonly IThreadSafeChartContext _threadSafeChartContext;

        public ChartToolsPanelViewModel(IThreadSafeChartContext threadSafeChartContext,
                                        IMainThreadIndicatorService mainThreadIndicatorService, IMainThreadDrawingRepository mainThreadDrawingRepository,
                                        IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext, ISymbolContext symbolContext,
                                        IFactory<IThreadSafeChartContext, IChartCrosshairToolsPanelViewModel> chartCrosshairToolsPanelViewModelFactory,
                                        IFactory<IThreadSafeChartContext, IChartPositionToolsPanelViewModel> chartPositionToolsPanelViewModelFactory,
                                        IFactory<IThreadSafeChartContext, IChartOrderToolsPanelViewModel> chartOrderToolsPanelViewModelFactory,
                                        IChartMainToolsPanelViewModelFactory chartMainToolsPanelViewModelFactory,
                                        IChartDrawingToolsPanelViewModelFactory chartDrawingToolsPanelViewModelFactory,
                                        IFactory<IThreadSafeChartContext, IChartPriceAlertsToolsPanelViewModel> chartPriceAlertsToolsPanelViewModelFactory)
        {
            _threadSafeChartContext = threadSafeChartContext;

            // The field is named after the SelectedToolsPanel property, so when Refresh produces a
            // new value the change is raised under that property name.
            _selectedToolsPanelField = this.CreateCalculatedField(nameof(SelectedToolsPanel), () => threadSafeChartContext.SelectedToolsPanelContext.MainThreadValue);

            // The children are created before the event subscriptions, so a handler can never see
            // a child that does not exist yet.
            ChartCrosshairToolsPanelViewModel = chartCrosshairToolsPanelViewModelFactory.Create(threadSafeChartContext);
            ChartMainToolsPanelViewModel = chartMainToolsPanelViewModelFactory.Create(threadSafeChartContext, mainThreadIndicatorService, mainThreadDrawingRepository, chartFramePeriodContext, chartJsonContext, symbolContext);
            ChartPositionToolsPanelViewModel = chartPositionToolsPanelViewModelFactory.Create(threadSafeChartContext);
            ChartOrderToolsPanelViewModel = chartOrderToolsPanelViewModelFactory.Create(threadSafeChartContext);
            ChartDrawingToolsPanelViewModel = chartDrawingToolsPanelViewModelFactory.Create(threadSafeChartContext, mainThreadDrawingRepository, chartFramePeriodContext, chartJsonContext, symbolContext);
            ChartPriceAlertsToolsPanelViewModel = chartPriceAlertsToolsPanelViewModelFactory.Create(threadSafeChartContext);
            _threadSafeChartContext.SelectedToolsPanelContext.ChangedInMainThread += OnSelectedToolsPanelContextValueChanged;
            _threadSafeChartContext.SelectedPriceScrollableItemContext.ChangedInMainThread += OnSelectedPriceScrollableItemContextValueChanged;
            _threadSafeChartContext.SelectedDrawingIdContext.ChangedInMainThread += OnSelectedDrawingContextIdValueChanged;
        }

        /// <summary>
        /// Only the main panel receives the screen parameters; the other five panels are set up
        /// from the chart context alone.
        /// </summary>
        public void Initialize(FullScreenChartViewModelParameters fullScreenChartViewModelParameters)
        {
            ChartMainToolsPanelViewModel.Initialize(fullScreenChartViewModelParameters);
        }

        public SelectedToolsPanel SelectedToolsPanel => _selectedToolsPanelField.Value;
        public IChartCrosshairToolsPanelViewModel ChartCrosshairToolsPanelViewModel { get; }
        public IChartMainToolsPanelViewModel ChartMainToolsPanelViewModel { get; }
        public IChartPositionToolsPanelViewModel ChartPositionToolsPanelViewModel { get; }
        public IChartOrderToolsPanelViewModel ChartOrderToolsPanelViewModel { get; }
        public IChartDrawingToolsPanelViewModel ChartDrawingToolsPanelViewModel { get; }
        public IChartPriceAlertsToolsPanelViewModel ChartPriceAlertsToolsPanelViewModel { get; }

        /// <summary>
        /// The prototype cases are checked first, so an item matching one of the prototype
        /// interfaces selects Main even if it also matches IPosition, IOrder or IPriceAlert. A null
        /// selection also returns to Main. An item that matches none of the types leaves the panel
        /// as it was.
        /// </summary>
        private void OnSelectedPriceScrollableItemContextValueChanged()
        {
            IDomainObjectWithId selectedPriceScrollableItem = _threadSafeChartContext.SelectedPriceScrollableItemContext.MainThreadValue;

            if (selectedPriceScrollableItem is null or IOrderPrototype or INewPositionPrototype or IPriceAlertPrototype)
            {
                _threadSafeChartContext.SelectedToolsPanelContext.SetValue(Chart.FullScreenChart.SelectedToolsPanel.Main);
            }
            else if (selectedPriceScrollableItem is IPosition)
            {
                _threadSafeChartContext.SelectedToolsPanelContext.SetValue(Chart.FullScreenChart.SelectedToolsPanel.Position);
            }
            else if (selectedPriceScrollableItem is IOrder)
            {
                _threadSafeChartContext.SelectedToolsPanelContext.SetValue(Chart.FullScreenChart.SelectedToolsPanel.Order);
            }
            else if (selectedPriceScrollableItem is IPriceAlert)
            {
                _threadSafeChartContext.SelectedToolsPanelContext.SetValue(Chart.FullScreenChart.SelectedToolsPanel.PriceAlert);
            }
        }

        /// <summary>
        /// A null id means the drawing was deselected, which returns the panel to Main; any other
        /// id selects the Drawing panel. The handler runs for each change of id, including a switch
        /// from one drawing to another.
        /// </summary>
        private void OnSelectedDrawingContextIdValueChanged()
        {
            _threadSafeChartContext.SelectedToolsPanelContext.SetValue(_threadSafeChartContext.SelectedDrawingIdContext.MainThreadValue == null
                ? SelectedToolsPanel.Main
                : SelectedToolsPanel.Drawing);

            // Check if an incompatible sheet for drawings is opened -> close current sheet
            switch (_threadSafeChartContext.SelectedSheetContext.MainThreadValue)
            {
                // The four drawing-specific sheets describe the drawing that was selected before,
                // so they are closed by setting the sheet to null. Any other open sheet is left as
                // it is.
                case ChartSheetKind.DrawingCoordinates:
                case ChartSheetKind.DrawingLevels:
                case ChartSheetKind.DrawingPriceTimeLevels:
                case ChartSheetKind.DrawingDetails:
                    _threadSafeChartContext.SelectedSheetContext.SetValue(null);
                    break;
            }
        }

        /// <summary>
        /// The SelectedToolsPanel property picks up new context values only through this refresh.
        /// </summary>
        private void OnSelectedToolsPanelContextValueChanged()
        {
            _selectedToolsPanelField.Refresh();
        }

        /// <summary>
        /// Unsubscribing first keeps context changes from reaching this instance while its children
        /// are being disposed.
        /// </summary>
        public void Dispose()
        {
            _threadSafeChartContext.SelectedToolsPanelContext.ChangedInMainThread -= OnSelectedToolsPanelContextValueChanged;
            _threadSafeChartContext.SelectedPriceScrollableItemContext.ChangedInMainThread -= OnSelectedPriceScrollableItemContextValueChanged;
            _threadSafeChartContext.SelectedDrawingIdContext.ChangedInMainThread -= OnSelectedDrawingContextIdValueChanged;

            ChartCrosshairToolsPanelViewModel.Dispose();
            ChartMainToolsPanelViewModel.Dispose();
            ChartPositionToolsPanelViewModel.Dispose();
            ChartOrderToolsPanelViewModel.Dispose();
            ChartDrawingToolsPanelViewModel.Dispose();
            ChartPriceAlertsToolsPanelViewModel.Dispose();
        }
    }
}
