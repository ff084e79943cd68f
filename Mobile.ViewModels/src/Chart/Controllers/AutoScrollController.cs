/*
 * Keeps a panel's chart pinned to its newest data when the user was already viewing the rightmost
 * edge. It listens to viewport changes, size changes and two data-manager events. Actual scrolling
 * is delegated to a scroll-to-rightmost service, and start-time preservation to a keep-start-time
 * service; factories create both per panel. Historical data reloads first remember the start time,
 * then either restore it or fall back to the rightmost position. Dispose detaches the four
 * handlers.
 */
namespace Mobile.ViewModels.Chart.Controllers
{
    using Core.Container;
    using Core.Container.Attributes;
    using Core.Tools.Performance;
    using Mobile.AlgoModel.DataManager;
    using Mobile.ViewModels.Chart.Context;
    using Mobile.ViewModels.Chart.Context.ViewPort;
    using Mobile.ViewModels.Chart.Extensions;
    using Mobile.ViewModels.Chart.Panels;

    [Export("Chart", typeof (IAutoScrollController), InstanceKind.Instance)]
    public class AutoScrollController : IAutoScrollController
    {
        private readonly IChartContext _chartContext;
        private readonly IKeepStartTimeUIThreadService _keepStartTimeUIThreadService;
        private readonly IPanelViewModel _panelViewModel;
        private readonly IScrollToTheRightestPositionService _scrollToTheRightestPositionService;
        private readonly IUIThreadReadOnlyDataManager _uiThreadDataManager;
        private readonly IViewPort _viewPort;
        /// <summary>
        /// Starts true so the first record-count or width change scrolls to the newest data; it is
        /// refreshed at the end of every viewport change.
        /// </summary>
        private bool _wasAtTheRightestPosition = true;

        public AutoScrollController(
            IPanelViewModel panelViewModel,
            IChartContext chartContext,
            IFactory<IPanelViewModel, IKeepStartTimeUIThreadService> keepStartTimeServiceFactory,
            IFactory<IPanelViewModel, IScrollToTheRightestPositionService> scrollToTheRightestPositionServiceFactory)
        {
            _panelViewModel = panelViewModel;
            _chartContext = chartContext;
            _uiThreadDataManager = _chartContext.UIThreadDataManager;
            _viewPort = _chartContext.ViewPort;

            _viewPort.Changed += OnViewPortChanged;
            _panelViewModel.SizeProvider.SizeChanged += OnHorizontalSizeChanged;
            _uiThreadDataManager.AllDataSeriesChanged += OnAllDataSeriesChanged;
            _uiThreadDataManager.BeforeHistoricalDataChanged += OnBeforeHistoricalDataChanged;

            _keepStartTimeUIThreadService = keepStartTimeServiceFactory.Create(_panelViewModel);
            _scrollToTheRightestPositionService = scrollToTheRightestPositionServiceFactory.Create(_panelViewModel);
        }

        private void OnBeforeHistoricalDataChanged()
        {
            // Runs before historical data replaces the series, so the start time can be looked up
            // again afterwards.
            _keepStartTimeUIThreadService.RememberStartTimeIfNeeded();
        }

        private void OnAllDataSeriesChanged()
        {
            // When the remembered start time cannot be restored, the rightmost position is used
            // instead.
            if (!_keepStartTimeUIThreadService.TryToRestoreStartTime())
            {
                _scrollToTheRightestPositionService.ScrollToTheRightestPosition();
            }
        }

        private void OnViewPortChanged(ViewPortFields changedFields)
        {
            using (SystemTrace.Measure())
            {
                // This scroll ignores the interaction mode; it fires whenever the visible record
                // count and the rightmost flag change together, as when the orientation changes.
                if (WasOrientationChangedAtTheRightestPosition(changedFields))
                {
                    _scrollToTheRightestPositionService.ScrollToTheRightestPosition();
                }

                // New records move the view only if it was at the right edge before this change
                // and the mode allows interaction.
                if (changedFields.HasFlag(ViewPortFields.RecordCount))
                {
                    ScrollToTheRightestPositionIfNeeded();
                }

                // Stored last so the checks above see the state from before this change, not the
                // state it produced.
                _wasAtTheRightestPosition = _viewPort.AtTheRightestPosition;
            }
        }

        private static bool WasOrientationChangedAtTheRightestPosition(ViewPortFields changedFields)
        {
            return changedFields.HasFlag(ViewPortFields.VisibleRecordCount) &&
                   changedFields.HasFlag(ViewPortFields.AtTheRightestPosition);
        }

        private void OnHorizontalSizeChanged(SizeChangeType sizeChangeType)
        {
            // A vertical-only change returns early; every other kind is handled as a width change.
            if (sizeChangeType == SizeChangeType.Vertical)
            {
                return;
            }

            ScrollToTheRightestPositionIfNeeded();
        }

        private void ScrollToTheRightestPositionIfNeeded()
        {
            // Checked on every call because the chart mode can change between events.
            bool interactionAllowed = _chartContext.Mode.Value.IsInteractionAllowed();

            if (_wasAtTheRightestPosition && interactionAllowed)
            {
                _scrollToTheRightestPositionService.ScrollToTheRightestPosition();
            }
        }

        public void Dispose()
        {
            _viewPort.Changed -= OnViewPortChanged;
            _panelViewModel.SizeProvider.SizeChanged -= OnHorizontalSizeChanged;
            _uiThreadDataManager.AllDataSeriesChanged -= OnAllDataSeriesChanged;
            _uiThreadDataManager.BeforeHistoricalDataChanged -= OnBeforeHistoricalDataChanged;
        }
    }
}
