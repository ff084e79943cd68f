/*
 * Contract for a chart view model embedded in another screen's view model. It exposes the inner
 * chart view model, commands for going full screen and for switching time frame by short tap, long
 * tap or quick switch, and the frame-period and chart JSON contexts it works with.
 */
using System;
using Core.Binding.Core;
using Core.Container.Dependency;
using Mobile.AlgoModel;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Connection;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Controls.ActionBar;
using JetBrains.Annotations;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Settings;

namespace Mobile.ViewModels.Chart.EmbeddedChart
{
    /// <summary>
    /// Интерфейс ВМ модели графика, встраиваемой как контрол в ВМ другого экрана
    /// </summary>
    public interface IEmbeddedChartViewModel : IViewModel, IDisposable
    {
        IChartViewModel ChartViewModel { get; }

        IMobileCommand ShowFullScreenChartCommand { get; }

        IMobileCommand SwitchTimeFrameShortTapCommand { get; }

        IMobileCommand SwitchTimeFrameLongTapCommand { get; }

        IChartFramePeriodViewModel ChartFramePeriodViewModel { get; }

        /// <summary>
        /// Unlike the other commands, this one has a setter, so the owner can assign it from
        /// outside.
        /// </summary>
        IMobileCommand QuickSwitchTimeFrameCommand { get; set; }

        IChartFramePeriodContext ChartFramePeriodContext { get; }

        IChartJsonContext ChartJsonContext { get; }

        /// <summary>
        /// The event carries no arguments, so a handler must read ChartViewModel itself.
        /// </summary>
        event Action ChartViewModelCreated;


    }
}
