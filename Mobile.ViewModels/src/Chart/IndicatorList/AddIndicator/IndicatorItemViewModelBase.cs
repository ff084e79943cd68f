/*
 * Base class for indicator list rows. Subclasses supply only OnIndicatorAdded and may override
 * Dispose. A row reads its name and timestamp straight from the metadata it was built with. Its
 * single command runs an async add that goes through the limit service, the main-thread indicator
 * service, the recently used list and analytics, in that order.
 */
using System.Threading.Tasks;
using Core.Binding.Core;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Context;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    /// <summary>
    /// One indicator row: selecting it adds the indicator to the chart unless the limit is reached,
    /// in which case the limit warning is shown instead.
    /// </summary>
    public abstract class IndicatorItemViewModelBase : ViewModel, IIndicatorItemViewModelBase
    {
        private readonly IndicatorMetadata _metadata;
        private readonly ISymbolContext _symbolContext;
        private readonly IMainThreadIndicatorService _mainThreadIndicatorService;
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly IChartJsonContext _chartJsonContext;
        private readonly IIndicatorLimitService _indicatorLimitService;
        private readonly IIndicatorAnalyticService _indicatorAnalyticService;
        private readonly IRecentlyUsedIndicatorsService _recentlyUsedIndicatorsService;

        protected IndicatorItemViewModelBase(
            IndicatorMetadata metadata,
            ISymbolContext symbolContext,
            IMainThreadIndicatorService mainThreadIndicatorService,
            IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext,
            IIndicatorLimitService indicatorLimitService,
            IIndicatorAnalyticService indicatorAnalyticService,
            IRecentlyUsedIndicatorsService recentlyUsedIndicatorsService)
        {
            _metadata = metadata;
            _symbolContext = symbolContext;
            _mainThreadIndicatorService = mainThreadIndicatorService;
            _chartFramePeriodContext = chartFramePeriodContext;
            _chartJsonContext = chartJsonContext;
            _indicatorLimitService = indicatorLimitService;
            _indicatorAnalyticService = indicatorAnalyticService;
            _recentlyUsedIndicatorsService = recentlyUsedIndicatorsService;
            // The command wraps AddIndicator, so every selection repeats the limit check against
            // the indicators the service holds at that moment.
            SelectCommand = new AsyncMobileRelayCommand(AddIndicator);
        }

        public string Name => _metadata.Name;

        public long TimeStamp => _metadata.LastAccessTimestamp;

        public IMobileCommand SelectCommand { get; }

        private async Task AddIndicator()
        {
            // When the limit is hit, the method awaits the warning and then returns. Nothing is
            // added, marked as used or tracked, and OnIndicatorAdded is not called.
            if (!_indicatorLimitService.CanAddIndicator(_mainThreadIndicatorService, _metadata))
            {
                await _indicatorLimitService.ShowWarning();
                return;
            }

            _mainThreadIndicatorService.AddIndicator(_metadata);
            // Marking as used and tracking run only after AddIndicator returns. If it throws, the
            // exception ends this method before either step runs.
            _recentlyUsedIndicatorsService.MarkAsUsed(_metadata.Name);
            // The symbol name is read at add time, so it reflects the symbol current when the row
            // is selected, not when the row was built.
            _indicatorAnalyticService.TrackIndicatorAdded(_metadata.Name, _symbolContext.Value.Name, _chartFramePeriodContext, _chartJsonContext);
            // Called last, after the add, mark and track steps have all completed.
            OnIndicatorAdded();
        }

        protected abstract void OnIndicatorAdded();

        /// <summary>
        /// Empty here because the base class makes no subscriptions of its own to release.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
