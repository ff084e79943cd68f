/*
 * Extends the shared full-screen chart view model by keeping this chart's selected
 * price-scrollable item in step with a tablet-wide context shared through injection. After the
 * base initialization, the current global selection is copied into the chart's local context, and
 * then both change events are subscribed. A local change is pushed to the global context under the
 * chart's current symbol. A global change overwrites the local value. Dispose removes both
 * subscriptions so neither context keeps calling this instance.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Tasks;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Connection;
using Mobile.Domain.Context;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Levels;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Chart.FullScreenChart.Alerts;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Chart.Tablet;
using Mobile.ViewModels.Controls.ActionBar;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    [Export(InstanceKind.Instance, contractTypes: typeof(ITabletFullScreenChartViewModel))]
    public sealed class TabletFullScreenChartViewModel : FullScreenChartViewModelBase, ITabletFullScreenChartViewModel
    {
        /// <summary>
        /// Shared selection holder; it exposes SelectedItem, a SelectedItemChanged event, and
        /// per-symbol SelectItem and UnselectItemsFor.
        /// </summary>
        private readonly ITabletFullScreenChartContext _fullScreenChartContext;
        /// <summary>
        /// Cached in the constructor, so ThreadSafeChartContext must already be available once the
        /// base constructor returns.
        /// </summary>
        private readonly IThreadSafeNullableContext<IDomainObjectWithId> _selectedPriceScrollableItemContext;

        public TabletFullScreenChartViewModel(
            IChartJsonContext chartJsonContext,
            ISymbolContext symbolContext,
            IChartViewModelFactory chartViewModelFactory,
            IChartToolsPanelViewModelFactory chartToolsPanelViewModelFactory,
            IChartSheetViewModelFactory chartSheetViewModelFactory,
            IFactory<IThreadSafeChartContext, IChartJsonContext, IThreadSafeChartContextPersistenceBehavior>
                threadSafeChartContextPersistenceBehaviorFactory,
            IFactory<IThreadSafeChartContext, IThreadSafeChartContextSelectedPriceScrollableItemBehavior>
                threadSafeChartContextSelectedTradeBehaviorFactory,
            IConnectionStatusTypeValueSource connectionStatusTypeValueSource,
            IServerConnectionStatusProvider serverConnectionStatusProvider,
            ITaskSchedulersProvider taskSchedulersProvider,
            IThreadSafeChartContextFactory threadSafeChartContextFactory,
            Domain.Chart.Settings.IChartSettingsPersistenceService chartSettingsPersistenceService,
            ITabletFullScreenChartContext fullScreenChartContext,
            IFullScreenChartSymbolSetter fullScreenChartSymbolSetter,
            IFactory<IThreadSafeChartContext, IChartAlertsPanelViewModel> chartAlertsPanelViewModelFactory,
            IFactory<IMainThreadDrawingRepository, ILastEditedLevelsObserver> lastEditedLevelsObserverFactory,
            IFactory<IMainThreadDrawingRepository, ILastEditedDrawingParametersMonitor>
                lastEditedDrawingParametersMonitorFactory) : base(chartJsonContext,
            symbolContext,
            chartViewModelFactory,
            chartToolsPanelViewModelFactory,
            chartSheetViewModelFactory,
            threadSafeChartContextPersistenceBehaviorFactory,
            threadSafeChartContextSelectedTradeBehaviorFactory,
            connectionStatusTypeValueSource,
            serverConnectionStatusProvider,
            taskSchedulersProvider,
            threadSafeChartContextFactory,
            chartSettingsPersistenceService,
            fullScreenChartSymbolSetter,
            chartAlertsPanelViewModelFactory,
            lastEditedLevelsObserverFactory,
            lastEditedDrawingParametersMonitorFactory)
        {
            _fullScreenChartContext = fullScreenChartContext;
            _selectedPriceScrollableItemContext = ThreadSafeChartContext.SelectedPriceScrollableItemContext;
        }

        public override async Task InitializeAsync(FullScreenChartViewModelParameters parameter)
        {
            // The base sets up the chart first, so ChartViewModel can supply a symbol once the
            // handlers start firing.
            await base.InitializeAsync(parameter);
            // The first copy runs before the local handler is attached, so this initial SetValue
            // is not pushed back to the global context.
            UpdateSelectedPriceScrollableItemInLocalContext();
            _fullScreenChartContext.SelectedItemChanged += OnGlobalContextSelectedPriceScrollableItemChanged;
            _selectedPriceScrollableItemContext.ChangedInMainThread += OnLocalContextSelectedPriceScrollableItemChanged;
        }

        /// <summary>
        /// Pushes a local selection change to the global context. A non-null value is selected for
        /// the current symbol, and null clears that symbol's selection.
        /// </summary>
        private void OnLocalContextSelectedPriceScrollableItemChanged()
        {
            // The null-conditional makes a missing ChartViewModel yield a null symbol, which the
            // next check treats like a missing symbol.
            var symbol = ChartViewModel?.ChartContext.SymbolWrapper.MainThreadSymbol;

            // Without a symbol there is no key for the global context, so the change is dropped.
            if (symbol is null)
                return;
            
            // The handler is raised by ChangedInMainThread, so the main-thread view of the value
            // is read here.
            if (_selectedPriceScrollableItemContext.MainThreadValue != null)
            {
                _fullScreenChartContext.SelectItem(symbol, _selectedPriceScrollableItemContext.MainThreadValue);
            }
            else
            {
                _fullScreenChartContext.UnselectItemsFor(symbol);
            }
        }

        private void OnGlobalContextSelectedPriceScrollableItemChanged()
        {
            UpdateSelectedPriceScrollableItemInLocalContext();
        }

        /// <summary>
        /// Copies the global SelectedItem as it is, null included, so clearing the global selection
        /// also clears the local one.
        /// </summary>
        private void UpdateSelectedPriceScrollableItemInLocalContext()
        {
            _selectedPriceScrollableItemContext.SetValue(_fullScreenChartContext.SelectedItem);
        }

        public override void Dispose()
        {
            // Both handlers are removed after base disposal; until then the delegates keep this
            // instance reachable from both contexts.
            base.Dispose();
            _fullScreenChartContext.SelectedItemChanged -= OnGlobalContextSelectedPriceScrollableItemChanged;
            _selectedPriceScrollableItemContext.ChangedInMainThread -= OnLocalContextSelectedPriceScrollableItemChanged;
        }
    }
}
