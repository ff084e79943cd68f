/*
 * Mirrors the panel's indicator instances as one flat observable list of line view models. It
 * seeds from the repository, then follows the repository's added, removed and cleared events.
 * Lines of all instances share the list in the order they were added, and each line keeps its
 * instance so that removal can find it.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    /// <summary>
    /// One line view model per data series of every indicator instance of the panel; a series is
    /// paired with the instance's line of the same line type.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(IIndicatorLineCollectionViewModel))]
    public sealed class IndicatorLineCollectionViewModel : IIndicatorLineCollectionViewModel
    {
        private readonly IIndicatorLineViewModelFactory _indicatorLineViewModelFactory;
        private readonly IUIThreadIndicatorInstanceRepository _indicatorInstanceRepository;

        public IndicatorLineCollectionViewModel(IUIThreadIndicatorInstanceRepository indicatorInstanceRepository,
                                                IIndicatorLineViewModelFactory indicatorLineViewModelFactory)
        {
            _indicatorInstanceRepository = indicatorInstanceRepository;
            _indicatorLineViewModelFactory = indicatorLineViewModelFactory;
            IndicatorLines = new ObservableCollectionWithAsserts<IIndicatorLineViewModel>();

            AddInstances(_indicatorInstanceRepository.Instances);
            _indicatorInstanceRepository.Instances.ItemsAdded += AddInstances;
            _indicatorInstanceRepository.Instances.ItemsRemoved += RemoveInstances;
            // Cleared is wired straight to the list's Clear, so clearing the repository empties
            // the list in one step.
            _indicatorInstanceRepository.Instances.Cleared += IndicatorLines.Clear;
        }

        public ObservableCollectionWithAsserts<IIndicatorLineViewModel> IndicatorLines { get; }

        private void AddInstances(IReadOnlyCollection<IUIThreadIndicatorInstance> instances)
        {
            foreach (var instance in instances)
            {
                foreach (var dataSeries in instance.DataSeries)
                {
                    // A series with no line of the same type gets no view model; when several
                    // lines match, only the first is used.
                    var line = instance.Lines.FirstOrDefault(l => l.Type == dataSeries.LineType);
                    if (line != null)
                    {
                        IndicatorLines.Add(_indicatorLineViewModelFactory.Create(dataSeries, line, instance));
                    }
                }
            }
        }

        private void RemoveInstances(IReadOnlyCollection<IUIThreadIndicatorInstance> instances)
        {
            // Lines are matched by instance reference, not by id. The list is copied first so that
            // removals keep the enumeration valid.
            foreach (var lineViewModel in IndicatorLines.Where(l => instances.Contains(l.IndicatorInstance)).ToArray())
            {
                IndicatorLines.Remove(lineViewModel);
            }
        }

        /// <summary>
        /// Unsubscribes before clearing so that no repository event touches the list afterwards.
        /// </summary>
        public void Dispose()
        {
            _indicatorInstanceRepository.Instances.ItemsAdded -= AddInstances;
            _indicatorInstanceRepository.Instances.ItemsRemoved -= RemoveInstances;
            _indicatorInstanceRepository.Instances.Cleared -= IndicatorLines.Clear;
            IndicatorLines.Clear();
        }
    }
}
