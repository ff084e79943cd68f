/*
 * First options page, with eight boolean chart options: ask, bid, orders, positions, price alerts,
 * targets, tick volume and period separators. The grid, indicator titles and pin-main-chart option
 * contexts in IThreadSafeChartContext have no counterpart on this page.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartOptionsSheetPage1ViewModel : ITabViewModel, IDisposable
    {
        IChartBooleanOptionViewModel AskOption { get; }
        IChartBooleanOptionViewModel BidOption { get; }
        IChartBooleanOptionViewModel OrdersOption { get; }
        IChartBooleanOptionViewModel PositionsOption { get; }
        IChartBooleanOptionViewModel PriceAlertsOption { get; }
        IChartBooleanOptionViewModel TargetsOption { get; }
        IChartBooleanOptionViewModel TickVolumeOption { get; }
        IChartBooleanOptionViewModel PeriodSeparatorsOption { get; }
        /// <summary>
        /// Takes the same flag as IChartOptionsSheetViewModel.Initialize, named for showing the
        /// position and order options.
        /// </summary>
        void Initialize(bool showPositionsAndOrdersOptions);
    }
}
