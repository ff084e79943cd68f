/*
 * Declares the full set of chart options. Boolean options cover tick volume, period separators,
 * grid, bid, ask, targets, positions, orders, indicator titles, price alerts, manual drawing
 * placement and vibration. There is also a magnet type option and an enumerable OptionsList. Two
 * flags report whether the targets option and the positions-and-orders options are enabled.
 */
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartOptionListViewModel : IDisposable
    {
        bool IsTargetsOptionEnabled { get; }
        bool ArePositionsAndOrdersOptionsEnabled { get; }
        IChartBooleanOptionViewModel TickVolumeOption { get; }
        IChartBooleanOptionViewModel PeriodSeparatorsOption { get; }
        IChartBooleanOptionViewModel GridOption { get; }
        IChartBooleanOptionViewModel BidOption { get; }
        IChartBooleanOptionViewModel AskOption { get; }
        IChartBooleanOptionViewModel TargetsOption { get; }
        IChartBooleanOptionViewModel PositionsOption { get; }
        IChartBooleanOptionViewModel OrdersOption { get; }
        IChartBooleanOptionViewModel IndicatorTitlesOption { get; }
        IChartBooleanOptionViewModel PriceAlertsOption { get; }
        IChartBooleanOptionViewModel ManualDrawingPlacementOption { get; }
        IMagnetTypeOptionViewModel MagnetTypeOption { get; }
        IChartBooleanOptionViewModel VibrationOption { get; }
        IEnumerable<IChartOptionViewModel> OptionsList { get; }

        /// <summary>
        /// The argument says whether the position and order options are to be shown.
        /// </summary>
        void Initialize(bool showPositionsAndOrdersOptions);
    }
}
