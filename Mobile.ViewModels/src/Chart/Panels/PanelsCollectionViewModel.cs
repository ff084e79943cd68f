/*
 * Keeps a chart's panel view models in step with its indicator service. The main panel is created
 * once and receives on-chart indicators. Each indicator group gets its own indicator panel, but
 * only for a full-screen chart, and panels are reordered when the group sorting changes.
 * Position-change requests from any panel are forwarded through one event. When any panel scales
 * to fit, every panel in auto-rescale mode is refitted, with a flag that stops this from
 * re-entering. Dispose detaches from the service and disposes the panels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Core.Tools.Extensions;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.Panels
{
    public sealed class PanelsCollectionViewModel : IPanelsCollectionViewModel
    {
        #region Fields
        private readonly IChartContext _chartContext;
        /// <summary>
        /// Read once at construction, so group events are handled by the chart size at that time.
        /// </summary>
        private readonly ChartSize _chartSize;
        private readonly IIndicatorPanelViewModelFactory _indicatorPanelViewModelFactory;
        private readonly IMainThreadIndicatorService _mainThreadIndicatorService;
        /// <summary>
        /// Re-entrancy guard for PanelOnScaledToFit.
        /// </summary>
        private bool _scalingAreaPanels;
        #endregion

        #region Constructor
        public PanelsCollectionViewModel(
            IChartContext chartContext,
            IMainThreadIndicatorService mainThreadIndicatorService,
            IMainPanelViewModelFactory mainPanelViewModelFactory,
            IIndicatorPanelViewModelFactory indicatorPanelViewModelFactory
        )
        {
            _chartContext = chartContext;
            _mainThreadIndicatorService = mainThreadIndicatorService;
            _chartSize = _chartContext.ChartSize;
            _indicatorPanelViewModelFactory = indicatorPanelViewModelFactory;

            MainPanelViewModel = mainPanelViewModelFactory.Create(_chartContext, _mainThreadIndicatorService);
            SubscribeToPanelEvents(MainPanelViewModel);

            // Handlers are attached before the existing items are replayed below, using the same
            // methods for both.
            _chartContext.UIThreadIndicatorService.OnChartIndicators.ItemsAdded += OnOnChartIndicatorsAdded;
            _chartContext.UIThreadIndicatorService.OnChartIndicators.ItemsRemoved += OnOnChartIndicatorsRemoved;
            _chartContext.UIThreadIndicatorService.IndicatorGroups.ItemsAdded += OnIndicatorGroupsAdded;
            _chartContext.UIThreadIndicatorService.IndicatorGroups.ItemsRemoved += OnIndicatorGroupsRemoved;
            _chartContext.UIThreadIndicatorService.IndicatorGroupsSortingChanged += OnIndicatorGroupsSortingChanged;

            // Must exist before the replay on the next lines, which adds panels to it.
            IndicatorPanels = new ObservableCollectionWithAsserts<IIndicatorPanelViewModel>();

            // Replays indicators and groups already present, so a collection created late still
            // matches the service.
            OnOnChartIndicatorsAdded(_chartContext.UIThreadIndicatorService.OnChartIndicators);
            OnIndicatorGroupsAdded(_chartContext.UIThreadIndicatorService.IndicatorGroups);

            _chartContext.ThreadSafeChartContext.ChartPinMainChartOptionContext.ChangedInUiThread += OnChartOptionChanged;
        }
        #endregion

        #region Properties
        public ObservableCollectionWithAsserts<IIndicatorPanelViewModel> IndicatorPanels { get; }

        public event Action<ChartXCoordinateChangeArgs> PositionChangeRequested;

        public IMainPanelViewModel MainPanelViewModel { get; }

        public bool IsMainPanelPined => _chartContext.ThreadSafeChartContext.ChartPinMainChartOptionContext.UiThreadValue;
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        #region EventHandlers
        private void PanelOnPositionChangeRequested(ChartXCoordinateChangeArgs args) => PositionChangeRequested.Raise(args);

        private void OnOnChartIndicatorsAdded(IEnumerable<UIThreadIndicatorSettings> uiThreadIndicatorSettings)
        {
            Core.Tools.Threading.Asserts.ThreadAssert.IsUI();

            foreach (var indicatorSettings in uiThreadIndicatorSettings)
                MainPanelViewModel.AddIndicator(indicatorSettings);
        }

        private void OnOnChartIndicatorsRemoved(IEnumerable<UIThreadIndicatorSettings> removedItems)
        {
            Core.Tools.Threading.Asserts.ThreadAssert.IsUI();

            foreach (var indicatorSettings in removedItems)
                MainPanelViewModel.RemoveIndicator(indicatorSettings);
        }

        private void OnIndicatorGroupsAdded(IEnumerable<UIThreadIndicatorGroup> newItems)
        {
            Core.Tools.Threading.Asserts.ThreadAssert.IsUI();

            // Outside full screen no indicator panels are created, and later removals of those
            // groups find no panel and are skipped.
            if (ChartSize.FullScreen != _chartSize)
                return;

            foreach (var indicatorGroup in newItems)
            {
                var panelViewModel = _indicatorPanelViewModelFactory.Create(_chartContext, indicatorGroup, _mainThreadIndicatorService);
                SubscribeToPanelEvents(panelViewModel);
                IndicatorPanels.Add(panelViewModel);
            }
        }

        private void OnIndicatorGroupsRemoved(IEnumerable<UIThreadIndicatorGroup> removedItems)
        {
            Core.Tools.Threading.Asserts.ThreadAssert.IsUI();

            foreach (var indicatorGroup in removedItems)
            {
                // SingleOrDefault throws if two panels share an id; a group without a panel is
                // skipped.
                var indicatorPanel = IndicatorPanels.SingleOrDefault(vm => vm.Id == indicatorGroup.Id);

                if (indicatorPanel == null)
                    continue;

                // Unsubscribe, remove and dispose, in that order, so a disposed panel is never
                // reachable from the collection or its events.
                UnsubscribeFromPanelEvents(indicatorPanel);

                IndicatorPanels.Remove(indicatorPanel);

                indicatorPanel.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds the collection in the service's group order, reusing existing panel instances;
        /// no new panels are created here.
        /// </summary>
        private void OnIndicatorGroupsSortingChanged()
        {
            var oldReportsList = IndicatorPanels.ToList();
            IndicatorPanels.Clear();

            foreach (var indicatorGroup in _chartContext.UIThreadIndicatorService.IndicatorGroups)
            {
                var foundViewmodel = oldReportsList.Find(vm => vm.Id == indicatorGroup.Id);
                if (foundViewmodel != null)
                    IndicatorPanels.Add(foundViewmodel);
            }
        }

        private void SubscribeToPanelEvents(IPanelViewModel panelViewModel)
        {
            panelViewModel.PositionChangeRequested += PanelOnPositionChangeRequested;
            panelViewModel.ScaledToFit += PanelOnScaledToFit;
        }

        private void UnsubscribeFromPanelEvents(IPanelViewModel panelViewModel)
        {
            panelViewModel.PositionChangeRequested -= PanelOnPositionChangeRequested;
            panelViewModel.ScaledToFit -= PanelOnScaledToFit;
        }

        /// <summary>
        /// ScaleToFitIfNeeded on an auto-rescaling panel calls ScaleToFit, which raises ScaledToFit
        /// and re-enters this handler. The flag makes those nested calls return at once, so each
        /// panel is refitted once per pass.
        /// </summary>
        private void PanelOnScaledToFit()
        {
            if (_scalingAreaPanels)
                return;

            _scalingAreaPanels = true;

            MainPanelViewModel.ScaleToFitIfNeeded();
            foreach (var panelViewModel in IndicatorPanels)
                panelViewModel.ScaleToFitIfNeeded();

            _scalingAreaPanels = false;
        }

        /// <summary>
        /// Only the pin state is reported; IsMainPanelPined reads it directly from the option
        /// context.
        /// </summary>
        private void OnChartOptionChanged()
        {
            PropertyChanged.Raise(this, nameof(IsMainPanelPined));
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Detaches from every service and option event attached in the constructor, then
        /// unsubscribes and disposes the main panel and each indicator panel.
        /// </summary>
        public void Dispose()
        {
            _chartContext.UIThreadIndicatorService.OnChartIndicators.ItemsAdded -= OnOnChartIndicatorsAdded;
            _chartContext.UIThreadIndicatorService.OnChartIndicators.ItemsRemoved -= OnOnChartIndicatorsRemoved;
            _chartContext.UIThreadIndicatorService.IndicatorGroups.ItemsAdded -= OnIndicatorGroupsAdded;
            _chartContext.UIThreadIndicatorService.IndicatorGroups.ItemsRemoved -= OnIndicatorGroupsRemoved;
            _chartContext.UIThreadIndicatorService.IndicatorGroupsSortingChanged -= OnIndicatorGroupsSortingChanged;
            _chartContext.ThreadSafeChartContext.ChartPinMainChartOptionContext.ChangedInUiThread -= OnChartOptionChanged;
            UnsubscribeFromPanelEvents(MainPanelViewModel);

            MainPanelViewModel.Dispose();
            foreach (var panel in IndicatorPanels)
            {
                UnsubscribeFromPanelEvents(panel);
                panel.Dispose();
            }
        }
        #endregion
    }
}
