/*
 * Creates performance-measure row view models. As a single container instance, it holds the
 * navigation service and the details factory once and passes those same two dependencies into
 * every row it builds, so callers only supply the measure.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Performance;
using JetBrains.Annotations;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    [UsedImplicitly]
    [Export(typeof(IPerformanceMeasureViewModelFactory), InstanceKind.SingleInstance)]
    public class PerformanceMeasureViewModelFactory : IPerformanceMeasureViewModelFactory
    {
        private readonly IFactory<IPerformanceMeasure, IPerformanceMeasureDetailsViewModel> _detailsViewModelFactory;
        private readonly INavigationService _navigationService;

        public PerformanceMeasureViewModelFactory(
                INavigationService navigationService,
                IFactory<IPerformanceMeasure, IPerformanceMeasureDetailsViewModel> detailsViewModelFactory)
        {
            _navigationService = navigationService;
            _detailsViewModelFactory = detailsViewModelFactory;
        }

        /// <summary>
        /// Each call returns a new row and nothing is cached, so passing the same measure twice
        /// yields two separate view models, each needing its own disposal.
        /// </summary>
        public IPerformanceMeasureViewModel Create(IPerformanceMeasure performanceMeasure)
        {
            return new PerformanceMeasureViewModel(performanceMeasure, _navigationService, _detailsViewModelFactory);
        }
    }
}
