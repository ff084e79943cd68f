/*
 * Builds the second page of the chart options sheet by creating six option view models from
 * injected factories and exposing them as properties for binding. Grid and indicator titles are
 * built from the chart JSON context, the tutorial entry from the thread-safe chart context, and
 * the magnet item with no argument. The page watches the vibration option so that selecting it
 * vibrates the device at once. As a tab it reports no analytics screen id, an empty title, no info
 * message and no toolbar items. Dispose detaches the vibration handler before disposing every
 * option.
 */
using System;
using System.Collections.Generic;
using Core.Binding;
using Core.Container;
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Chart;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.Magnet;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Vibration;
using System.ComponentModel;
using Core.Tools;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Second page of the chart options sheet, covering grid, vibration, drawing buttons, indicator
    /// titles, the tutorial entry and the magnet.
    /// </summary>
    [ExportAttribute(InstanceKind.Single, typeof(IChartOptionsSheetPage2ViewModel))]
    public sealed class ChartOptionsSheetPage2ViewModel : ViewModel, IChartOptionsSheetPage2ViewModel
    {
        /// <summary>
        /// Used only by the vibration handler, to give a short buzz.
        /// </summary>
        private readonly IVibrationService _vibrationService;

        /// <summary>
        /// Each factory yields one option. The page owns everything it creates and must dispose all
        /// six of them.
        /// </summary>
        public ChartOptionsSheetPage2ViewModel(IThreadSafeChartContext threadSafeChartContext,
                                               IChartJsonContext chartJsonContext,
                                               IFactory<ChartOption, IChartLocalBooleanOptionViewModel> chartBooleanOptionViewModelFactory,
                                               IFactory<IChartJsonContext, IChartGridOptionViewModel> chartGridOptionViewModelFactory,
                                               IFactory<IChartJsonContext, IChartIndicatorTitlesOptionViewModel> chartIndicatorTitlesOptionViewModelFactory,
                                               IVibrationService vibrationService,
                                               IFactory<IThreadSafeChartContext, IChartOptionsSheetTutorialViewModel> chartOptionsSheetTutorialViewModelFactory,
                                               IFactory<IChartMagnetOptionSheetItemViewModel> chartMagnetOptionSheetItemViewModelFactory)
        {
            _vibrationService = vibrationService;

            // Grid and indicator titles both read and write the chart JSON context, so they follow
            // the one chart passed in.
            GridOption = chartGridOptionViewModelFactory.Create(chartJsonContext);
            // The vibration and drawing options are local boolean settings keyed by ChartOption,
            // not read from the chart JSON.
            VibrationOption = chartBooleanOptionViewModelFactory.Create(ChartOption.ShowVibrationChart);
            ManualDrawingOption = chartBooleanOptionViewModelFactory.Create(ChartOption.ShowChartDrawingButtons);
            IndicatorTitlesOption = chartIndicatorTitlesOptionViewModelFactory.Create(chartJsonContext);
            // The tutorial entry gets the thread-safe chart context, which its command uses to
            // clear the selected sheet before showing the tutorial.
            TooltipOption = chartOptionsSheetTutorialViewModelFactory.Create(threadSafeChartContext);
            // The magnet item is created without any chart context.
            MagnetOption = chartMagnetOptionSheetItemViewModelFactory.Create();

            // The subscription lets turning vibration on give immediate feedback. It is removed in
            // Dispose.
            VibrationOption.PropertyChanged += VibrationOptionPropertyChanged;
        }

        public IChartBooleanOptionViewModel GridOption { get; }
        public IChartBooleanOptionViewModel VibrationOption { get; }
        public IChartBooleanOptionViewModel ManualDrawingOption { get; }
        public IChartBooleanOptionViewModel IndicatorTitlesOption { get; }
        public IChartOptionsSheetTutorialViewModel TooltipOption { get; }
        public IChartMagnetOptionSheetItemViewModel MagnetOption { get; }

        /// <summary>
        /// Any property change fires this handler, not only IsSelected, so the device vibrates
        /// whenever the option is selected at the time another property changes as well.
        /// </summary>
        private void VibrationOptionPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // IsSelected is read when the event fires. Switching the option off therefore leaves
            // it false and no vibration happens.
            if (VibrationOption.IsSelected)
            {
                _vibrationService.ShortestVibrate();
            }
        }

        #region IViewModel implementation

        /// <summary>
        /// A null id means this page sends no analytics screen event of its own.
        /// </summary>
        public string? AnalyticScreenId => null;

        public string Title => string.Empty;

        #endregion

        #region ITabViewModel implementation

        public string? TabInfoMessage => null;

        /// <summary>
        /// Array.Empty gives a shared empty array, so the tab shows no toolbar items and nothing is
        /// allocated per page.
        /// </summary>
        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection => Array.Empty<IToolbarItemViewModel>();

        #endregion

        #region IDisposable

        public void Dispose()
        {
            // The handler is detached before VibrationOption is disposed.
            VibrationOption.PropertyChanged -= VibrationOptionPropertyChanged;
            GridOption.Dispose();
            VibrationOption.Dispose();
            ManualDrawingOption.Dispose();
            IndicatorTitlesOption.Dispose();
            TooltipOption.Dispose();
            // Every option created in the constructor is disposed here. A new option must be added
            // to this list as well.
            MagnetOption.Dispose();
        }

        #endregion
    }
}
