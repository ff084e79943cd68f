/*
 * Feeds a small price line for one symbol from a chart data source that this view model creates
 * and owns. A settings change triggers a new load, and every reload or live update rebuilds the
 * whole point list, keeping only bars within the chosen window counted back from the newest bar.
 * Points, DirectionType and HasData all derive from that one list and are announced together.
 */
using System;
using System.Collections.Generic;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.TrendBars;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Persistence;
using Mobile.ViewModels.Settings;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.Chart
{
    /// <summary>
    /// Close prices of one symbol over the period chosen in the spark chart settings (past hour in
    /// m1 bars, past day in m30 bars, past week in H3 bars). The data is reloaded when the setting
    /// changes, and the points follow the live bars.
    /// </summary>
    public sealed class SparkChartViewModel : ViewModel, ISparkChartViewModel
    {
        private readonly IMainThreadChartDataSourceForSparkChart _dataSource;
        private readonly ISparkChartSettingsStorage _sparkChartSettingsStorage;
        private readonly string _symbolName;
        /// <summary>
        /// Starts empty, so until the first reload HasData is false and DirectionType is Neutral.
        /// </summary>
        private IReadOnlyList<double> _points = Array.Empty<double>();

        public SparkChartViewModel(string symbolName,
            IMainThreadChartDataSourceFactory chartDataSourceFactory,
            ISparkChartSettingsStorage sparkChartSettingsStorage)
        {
            _symbolName = symbolName;
            _sparkChartSettingsStorage = sparkChartSettingsStorage;
            _dataSource = chartDataSourceFactory.CreateForSparkChart();
            _dataSource.Reloaded += OnReloaded;
            // A live update is handled the same way as a full reload: the list is rebuilt from the
            // data manager, not patched.
            _dataSource.LiveDataUpdated += OnReloaded;
            _sparkChartSettingsStorage.Changed += Load;
            // Load runs after the handlers are attached, so a reload raised during it is still
            // caught.
            Load();
        }

        public IReadOnlyList<double> Points => _points;

        public SparkChartDirectionType DirectionType
        {
            get
            {
                // One point gives no direction, so fewer than two points is Neutral.
                if (_points.Count < 2)
                    return SparkChartDirectionType.Neutral;

                double first = _points[0];
                double last = _points[_points.Count - 1];
                // Only the first and last points count; for example 1.10, 1.30, 1.05 is Negative,
                // because 1.05 is below 1.10 even though the line rose in between.
                return last > first
                    ? SparkChartDirectionType.Positive
                    : last < first ? SparkChartDirectionType.Negative : SparkChartDirectionType.Neutral;
            }
        }

        public bool HasData => _points.Count > 0;

        private void Load()
        {
            _dataSource.Load(_symbolName, new StandardTimeFramePeriod(ToTimeFrame(_sparkChartSettingsStorage.SparkChartPeriod)));
        }

        private void OnReloaded()
        {
            IMainThreadDataManagerForSparkChart dataManager = _dataSource.DataManager;
            var points = new List<double>();
            if (dataManager.RecordCount > 0)
            {
                // Only the bars inside the chosen window, counted back from the last bar.
                DateTime from = dataManager.OpenTime[dataManager.RecordCount - 1] - ToWindow(_sparkChartSettingsStorage.SparkChartPeriod);
                for (int i = 0; i < dataManager.RecordCount; i++)
                {
                    if (dataManager.OpenTime[i] >= from)
                        points.Add(dataManager.Close[i]);
                }
            }

            // A new list replaces the old one instead of being changed in place, so a reader still
            // holding the previous list sees a stable snapshot.
            _points = points;
            RaisePropertyChanged(nameof(Points));
            RaisePropertyChanged(nameof(DirectionType));
            RaisePropertyChanged(nameof(HasData));
        }

        private static TimeFrame ToTimeFrame(SparkChartPeriod period)
        {
            switch (period)
            {
                case SparkChartPeriod.Hour:
                    return TimeFrame.Minute;
                case SparkChartPeriod.Week:
                    return TimeFrame.Hour3;
                // Every period other than Hour and Week, the day period included, uses m30 bars;
                // ToWindow falls back to one day in the same way, so the two switches have to stay
                // in step.
                default:
                    return TimeFrame.Minute30;
            }
        }

        private static TimeSpan ToWindow(SparkChartPeriod period)
        {
            switch (period)
            {
                case SparkChartPeriod.Hour:
                    return TimeSpan.FromHours(1);
                case SparkChartPeriod.Week:
                    return TimeSpan.FromDays(7);
                default:
                    return TimeSpan.FromDays(1);
            }
        }

        public void Dispose()
        {
            // Handlers are detached before the data source is disposed; the settings storage is
            // shared and only unsubscribed from.
            _dataSource.Reloaded -= OnReloaded;
            _dataSource.LiveDataUpdated -= OnReloaded;
            _sparkChartSettingsStorage.Changed -= Load;
            _dataSource.Dispose();
        }
    }
}
