/*
 * Describes one chart's editable JSON state: the chart itself, its name, symbol, frame period,
 * plot type, options, main panel height percentage, panels and indicators. Most settable parts
 * have a matching change event, and RaiseEvents and RaiseOptionsUpdated let callers fire
 * notifications explicitly. Panels are found and removed by group id and indicators by instance
 * id, indicators can be moved between groups, and all empty panels can be removed in one call. It
 * also gives access to a frame period context, main-thread and UI-thread indicator services and
 * the main-thread drawing repository, and exposes SaveChart.
 */
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.Drawings;
using System;
using System.Collections.Generic;

namespace Mobile.AlgoModel.Chart
{
    public interface IChartJsonContext : IDisposable
    {
        event Action CurrentChartChanged;

        event Action SymbolNameChanged;

        event Action PeriodChanged;

        event Action ChartPlotTypeUpdated;

        event Action OptionsUpdated;

        event Action IndicatorsUpdated;

        event Action MainPanelHeightPercentageUpdated;

        string Name { get; }

        ChartJson CurrentChart { get; }

        string SymbolName { get; set; }

        IChartMetadata Metadata { get; }

        ChartFramePeriod Period { get; set; }

        ChartPlotType ChartPlotType { get; set; }

        ChartOptionsJson ChartOptions { get; }

        decimal MainPanelHeightPercentage { get; set; }

        IEnumerable<ChartPanelJson> ChartPanels { get; }

        IEnumerable<IndicatorJson> ChartIndicators { get; }

        ChartPanelJson MainChartPanel { get; }

        IEnumerable<IndicatorJson> MainPanelChartIndicators { get; }

        IChartFramePeriodContext ChartFramePeriodContext { get; }

        IMainThreadIndicatorService MainThreadIndicatorService { get; }

        IUIThreadIndicatorService UIThreadIndicatorService { get; }

        IMainThreadDrawingRepository MainThreadDrawingRepository { get; }

        void SaveChart();

        void RaiseEvents();

        void RaiseOptionsUpdated();

        void AddChartIndicator(IndicatorJson indicatorJson);

        IEnumerable<IndicatorJson> GetPanelIndicators(ChartPanelJson panelJson);

        void AddChartItems(ChartPanelJson[] chartPanels, IndicatorJson[] indicators);

        IndicatorJson RemoveIndicator(string instanceId);

        void RemovePanel(string groupId);

        void MoveIndicatorToGroup(string instanceId, string groupId);

        IndicatorJson FindIndicator(string instanceId);

        ChartPanelJson FindPanel(string groupId);

        void RemoveEmptyPanels();
    }
}
