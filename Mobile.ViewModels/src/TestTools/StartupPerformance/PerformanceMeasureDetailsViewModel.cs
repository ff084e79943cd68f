/*
 * Builds the detail screen for one performance measure. It wraps the measure and each of its
 * direct inner measures in item view models from the factory, and precomputes display strings for
 * the backtrace, the summed inner time and the measure's own time. All values are fixed in the
 * constructor, so the screen shows the measure as it was when the view model was created. Dispose
 * releases the item view models that were created here.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Performance;
using Core.Tools.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    [Export(InstanceKind.Transient, typeof(IPerformanceMeasureDetailsViewModel))]
    public class PerformanceMeasureDetailsViewModel : ViewModel, IPerformanceMeasureDetailsViewModel
    {
        public PerformanceMeasureDetailsViewModel(IPerformanceMeasure performanceMeasure,
                                                  IPerformanceMeasuresFormattingService performanceMeasuresFormattingService,
                                                  IPerformanceMeasureViewModelFactory performanceMeasureViewModelFactory)
        {
            MeasureViewModel = performanceMeasureViewModelFactory.Create(performanceMeasure);
            Backtrace = performanceMeasuresFormattingService.FormatBacktrace(performanceMeasure);
            // Stays 0 when there are no inner measures, so the own time below then equals the
            // whole elapsed time.
            double innerMeasuresTime = 0;
            HasInnerMeasures = performanceMeasure.InnerMeasures.Count > 0;
            if (HasInnerMeasures)
            {
                // Inner items are sorted longest first, so the costliest child is at the top.
                // ToArray fixes that order and calls the factory once per child.
                InnerMeasureViewModels = performanceMeasure.InnerMeasures.OrderByDescending(measure => measure.TotalElapsedSeconds).Select(performanceMeasureViewModelFactory.Create).ToArray();
                // Adds each direct child's total elapsed seconds once, then converts the sum to
                // milliseconds.
                innerMeasuresTime = performanceMeasure.InnerMeasures.Sum(measure => measure.TotalElapsedSeconds) * 1000;
                // The 0.# format keeps at most one decimal and drops a trailing zero. For example,
                // 0.1234 s gives "123.4 ms" and 0.05 s gives "50 ms".
                InnerMeasuresTimeFormatted = $"{innerMeasuresTime:0.#} ms";
            }
            else
            {
                InnerMeasureViewModels = Array.Empty<IPerformanceMeasureViewModel>();
                // Uses an empty string rather than null, so bindings still get text when
                // HasInnerMeasures is false.
                InnerMeasuresTimeFormatted = string.Empty;
            }

            // Own time is the total minus the children. For example, a 0.25 s measure with
            // children of 0.1 s and 0.05 s gives 250 - 150 = "100 ms".
            OwnTimeFormatted = $"{performanceMeasure.TotalElapsedSeconds * 1000 - innerMeasuresTime:0.#} ms";
        }

        public string InnerMeasuresTimeFormatted { get; }
        public bool HasInnerMeasures { get; }
        public string OwnTimeFormatted { get; }
        public string Backtrace { get; }

        public string AnalyticScreenId => "PerformanceMeasureDetailsViewModel";

        /// <summary>
        /// The title is read from the wrapped measure's item view model rather than stored here.
        /// </summary>
        public string Title => MeasureViewModel.Title;

        public IPerformanceMeasureViewModel MeasureViewModel { get; }

        public IPerformanceMeasureViewModel[] InnerMeasureViewModels { get; }

        /// <summary>
        /// Releases the view models the constructor obtained from the factory: the main item and
        /// every inner item. The array is empty when there are none.
        /// </summary>
        public void Dispose()
        {
            MeasureViewModel.Dispose();
            InnerMeasureViewModels.DisposeAll();
        }
    }
}
