/*
 * Contract for the full-screen chart's tools panel. It holds one sub-view-model per panel kind
 * (crosshair, main, position, order, drawing and price alerts) and reports the active one through
 * SelectedToolsPanel. The factory builds the instance, and Initialize then supplies the
 * full-screen chart parameters.
 */
using System;
using Core.Binding.Core;
using Mobile.AlgoModel;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Context;
using Mobile.Domain.Drawings;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Mobile.ViewModels.Chart.PriceAlerts;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public interface IChartToolsPanelViewModel : IViewModel, IDisposable
    {
        /// <summary>
        /// Each SelectedToolsPanel value except None matches one of the six sub-view-models below.
        /// </summary>
        SelectedToolsPanel SelectedToolsPanel { get; }

        IChartCrosshairToolsPanelViewModel ChartCrosshairToolsPanelViewModel { get; }

        IChartMainToolsPanelViewModel ChartMainToolsPanelViewModel { get; }

        IChartPositionToolsPanelViewModel ChartPositionToolsPanelViewModel { get; }

        IChartOrderToolsPanelViewModel ChartOrderToolsPanelViewModel { get; }

        IChartDrawingToolsPanelViewModel ChartDrawingToolsPanelViewModel { get; }

        IChartPriceAlertsToolsPanelViewModel ChartPriceAlertsToolsPanelViewModel { get; }
        
        #region Initialization 

        void Initialize(FullScreenChartViewModelParameters fullScreenChartViewModelParameters);

        #endregion
    }
}
