/*
 * Presents one performance measure as a read-only row. The constructor copies the measure's name,
 * kind, timings and levels into properties once, formats a display string and resolves a thread
 * label from the root measure. Its command builds a details view model for the same measure and
 * pushes it onto navigation. Because the properties are get-only copies, they do not follow later
 * changes to the measure.
 */
using Core.Container;
using Core.Tools.Application.Instrumentation.Performance;
using JetBrains.Annotations;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    [UsedImplicitly]
    public class PerformanceMeasureViewModel : Base.ViewModel, IPerformanceMeasureViewModel
    {
        private readonly IFactory<IPerformanceMeasure, IPerformanceMeasureDetailsViewModel> _detailsViewModelFactory;
        private readonly INavigationService _navigationService;
        private readonly IPerformanceMeasure _performanceMeasure;

        public PerformanceMeasureViewModel(
                IPerformanceMeasure performanceMeasure,
                INavigationService navigationService,
                IFactory<IPerformanceMeasure, IPerformanceMeasureDetailsViewModel> detailsViewModelFactory)
        {
            _performanceMeasure = performanceMeasure;
            _navigationService = navigationService;
            _detailsViewModelFactory = detailsViewModelFactory;
            Title = performanceMeasure.Name;
            Kind = performanceMeasure.Kind;
            TotalElapsedSeconds = performanceMeasure.TotalElapsedSeconds;
            Percents = performanceMeasure.TotalTimePercentage;
            LevelWithChildren = performanceMeasure.LevelWithChildren;
            OwnLevel = performanceMeasure.OwnLevel;

            // Seconds are shown as milliseconds with at most one decimal, and the percentage with
            // at most two, in the current culture. For example, 0.01234 s and 5.678 give "12.3 ms
            // (5.68%)"; a null Percents leaves the parentheses empty, as in "12.3 ms (%)".
            TotalElapsedTimeFormatted = $"{TotalElapsedSeconds * 1000:0.#} ms ({Percents:0.##}%)";

            ShowDetailsCommand = new MobileRelayCommand(ShowDetails);

            var rootMeasure = performanceMeasure.RootMeasure;
            Thread = GetThreadInfo(rootMeasure);
        }

        public PerformanceEventLevel LevelWithChildren { get; }

        public PerformanceEventLevel OwnLevel { get; }

        public double? Percents { get; }

        public double TotalElapsedSeconds { get; }

        public PerformanceEventKind Kind { get; }

        public string Title { get; }

        public string Thread { get; }

        public string TotalElapsedTimeFormatted { get; }

        public Core.Binding.Core.IMobileCommand ShowDetailsCommand { get; }

        private static string GetThreadInfo([CanBeNull] IRootPerformanceMeasure rootMeasure)
        {
            // With no root measure, the thread label is an empty string.
            if (rootMeasure == null)
            {
                return string.Empty;
            }

            // The thread name is preferred; when it is null, the numeric thread id is shown
            // instead.
            return rootMeasure.ThreadName ?? rootMeasure.ThreadId.ToString();
        }

        private void ShowDetails()
        {
            var detailsViewModel = _detailsViewModelFactory.Create(_performanceMeasure);
            _navigationService.Push(detailsViewModel);
        }

        public void Dispose()
        {
            ShowDetailsCommand.Dispose();
        }
    }
}
