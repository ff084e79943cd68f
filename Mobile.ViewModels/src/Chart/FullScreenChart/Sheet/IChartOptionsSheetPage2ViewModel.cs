/*
 * Declares the second tab of the options sheet as six option view models. Unlike page one, it has
 * no Initialize, so none of its options can be hidden that way.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Second options page, with display and drawing behaviour options.
    /// </summary>
    public interface IChartOptionsSheetPage2ViewModel : ITabViewModel, IDisposable
    {
        IChartBooleanOptionViewModel GridOption { get; }
        IChartBooleanOptionViewModel VibrationOption { get; }
        IChartBooleanOptionViewModel ManualDrawingOption { get; }
        IChartBooleanOptionViewModel IndicatorTitlesOption { get; }
        /// <summary>
        /// Tooltip is a tutorial view model, not a boolean option like its neighbours.
        /// </summary>
        IChartOptionsSheetTutorialViewModel TooltipOption { get; }
        /// <summary>
        /// Magnet has its own item view model type from the Magnet namespace rather than a boolean
        /// option.
        /// </summary>
        Magnet.IChartMagnetOptionSheetItemViewModel MagnetOption { get; }
    }
}
