/*
 * Serves as the base for startup-performance tabs that list a collection of measures. The
 * constructor stores the measures and sums their elapsed seconds, and Initialize turns each
 * measure into a row view model through the shared factory. The parent page reads
 * TotalElapsedSeconds to order the tabs and calls Initialize before adding them; Dispose releases
 * the rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Application.Instrumentation.Performance;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class StartupPerformanceTestToolTabViewModelBase : ViewModel, IStartupPerformanceTestToolTabViewModel
    {
        private readonly IReadOnlyCollection<IPerformanceMeasure> _performanceMeasures;
        private readonly IPerformanceMeasureViewModelFactory _performanceMeasureViewModelFactory;

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = Array.Empty<IToolbarItemViewModel>();

        public StartupPerformanceTestToolTabViewModelBase(
                string title,
                string analyticScreenId,
                IReadOnlyCollection<IPerformanceMeasure> performanceMeasures,
                IPerformanceMeasureViewModelFactory performanceMeasureViewModelFactory)
        {
            _performanceMeasures = performanceMeasures;
            _performanceMeasureViewModelFactory = performanceMeasureViewModelFactory;
            Title = title;
            AnalyticScreenId = analyticScreenId;
            // Rows start as an empty array, so bindings read before Initialize see no items rather
            // than null.
            ContainerMeasures = Array.Empty<IPerformanceMeasureViewModel>();
            // The total is fixed at construction: measures of 0.2 and 0.3 seconds give 0.5, and an
            // empty collection gives 0.
            TotalElapsedSeconds = _performanceMeasures.Sum(measure => measure.TotalElapsedSeconds);
        }

        public string AnalyticScreenId { get; }
        public string Title { get; }

        public string TabInfoMessage { get; }

        public void Initialize()
        {
            ContainerMeasures = _performanceMeasures
                    .Select(_performanceMeasureViewModelFactory.Create)
                    .ToArray();

            // The collection is replaced rather than changed in place, so this notification is
            // what lets bindings pick up the new rows.
            RaisePropertyChanged(nameof(ContainerMeasures));
        }

        public double TotalElapsedSeconds { get; }
        public IEnumerable<IPerformanceMeasureViewModel> ContainerMeasures { get; private set; }

        public void Dispose()
        {
            ContainerMeasures.DisposeAll();
        }
    }
}
