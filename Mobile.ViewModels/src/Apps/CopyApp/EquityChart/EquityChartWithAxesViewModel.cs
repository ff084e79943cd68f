/*
 * Keeps the chart's data in step with the selected period. Every assignment to StrategyRoiPeriod,
 * including the one in the constructor, starts a fire-and-forget load through the injected
 * delegate. A newer load cancels the older one's private token, and the older load drops its
 * result after its await. Only the latest period's data therefore reaches Equities and the axes.
 * IsDataAvailable and IsChartVisible are derived from the loading flag and the equity list, and
 * the setters raise their notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Copy.Equity;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Apps.CopyApp.EquityChart
{
    /// <summary>
    /// Equity chart with axes: loads the financial history of the period on creation and on each
    /// period change (cancelling the previous load); the X axis spans the first to the last point,
    /// the Y axis the rounded lowest to highest equity or balance.
    /// </summary>
    public class EquityChartWithAxesViewModel : ViewModel, IEquityChartWithAxesViewModel
    {
        private readonly Func<StrategyRoiPeriod, IPublicCancellationToken, Task<Equity[]>> _loadEquities;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        /// <summary>
        /// Token of the most recent load; it is replaced on every period change and cancelled on
        /// Dispose.
        /// </summary>
        private IPrivateCancellationToken _loadCancellationToken;
        private StrategyRoiPeriod _strategyRoiPeriod;
        private IReadOnlyList<Equity> _equities;
        private bool _isLoading;

        public EquityChartWithAxesViewModel(Func<StrategyRoiPeriod, IPublicCancellationToken, Task<Equity[]>> loadEquities,
            StrategyRoiPeriod strategyRoiPeriod, bool isLive, IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IAxisXViewModel axisXViewModel, IAxisYViewModel axisYViewModel)
        {
            _loadEquities = loadEquities;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            IsLive = isLive;
            AxisXViewModel = axisXViewModel;
            AxisYViewModel = axisYViewModel;

            // Assigned through the property after the axes are set, because the setter starts the
            // first load, which writes to them.
            StrategyRoiPeriod = strategyRoiPeriod;
        }

        public StrategyRoiPeriod StrategyRoiPeriod
        {
            get => _strategyRoiPeriod;
            set
            {
                _strategyRoiPeriod = value;
                // Setting the same period again still reloads, because there is no equality check.
                LoadAsync(value);
            }
        }

        public IReadOnlyList<Equity> Equities
        {
            get => _equities;
            private set
            {
                SetProperty(ref _equities, value);
                // The derived properties have no backing fields, so they are raised by hand
                // whenever the list changes.
                RaisePropertyChanged(nameof(IsDataAvailable));
                RaisePropertyChanged(nameof(IsChartVisible));
            }
        }

        public bool IsLive { get; }

        public bool IsLoading
        {
            get => _isLoading;
            private set
            {
                SetProperty(ref _isLoading, value);
                RaisePropertyChanged(nameof(IsChartVisible));
            }
        }

        public bool IsDataAvailable => _equities != null && _equities.Count > 0;

        public bool IsChartVisible => !_isLoading && IsDataAvailable;

        public IAxisYViewModel AxisYViewModel { get; }

        public IAxisXViewModel AxisXViewModel { get; }

        private async void LoadAsync(StrategyRoiPeriod strategyRoiPeriod)
        {
            _loadCancellationToken?.TryCancel();
            // The new token is stored before awaiting, so a later call can cancel this load.
            var cancellationToken = _loadCancellationToken = _privateCancellationTokenFactory.Create();
            IsLoading = true;

            Equity[] equities;
            try
            {
                equities = await _loadEquities(strategyRoiPeriod, cancellationToken.PublicToken);
            }
            catch (OperationCanceledException)
            {
                // On cancellation IsLoading is left as it is; the newer load that cancelled this
                // one now owns the flag.
                return;
            }

            // Catches loads that finished despite being superseded and discards their results.
            if (cancellationToken.IsCanceled)
                return;

            // A null or empty result leaves the axes at their previous ranges but still replaces
            // Equities, which makes data unavailable.
            if (equities != null && equities.Length > 0)
            {
                // The Y range covers both series. For example, points (equity 95, balance 100) and
                // (120, 110) give min 95 and max 120 before rounding.
                var min = equities.Min(equity => Math.Min(equity.EquityValue, equity.Balance));
                var max = equities.Max(equity => Math.Max(equity.EquityValue, equity.Balance));
                // The X range takes the first and last points, so the points must arrive ordered
                // by time.
                AxisXViewModel.MinMax = new MinMax<DateTime>(equities[0].UtcTime, equities[equities.Length - 1].UtcTime);
                AxisYViewModel.MinMax = new MinMax(AxisDigitRounding.RoundMinValueByMaxDecimalOrder(min, max),
                    AxisDigitRounding.RoundMaxValueByMaxDecimalOrder(min, max));
            }

            Equities = equities;
            // The flag is cleared only after Equities is set, so IsChartVisible turns true only
            // once data is in place.
            IsLoading = false;
        }

        public void Dispose()
        {
            // Cancels any pending load, so it discards its result instead of writing to the
            // disposed axes.
            _loadCancellationToken?.TryCancel();
            AxisXViewModel.Dispose();
            AxisYViewModel.Dispose();
        }
    }
}
