/*
 * Keeps an observable list of cloud view models in step with the panel's indicator instance
 * repository. It adds clouds for any Ichimoku instances present at construction, then follows the
 * repository's added, removed and cleared events. Each cloud needs line view models for both
 * Senkou Span A and B, and an instance lacking either series or line gets no cloud. Clouds are
 * removed by instance id and disposed here. Dispose unsubscribes before clearing, so no event can
 * add to the list while it is being emptied.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.Indicators;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku
{
    /// <summary>
    /// One cloud per Ichimoku instance of the panel, built from its Senkou Span A and B series.
    /// </summary>
    public sealed class CloudsOfIchimokusViewModel : ICloudsOfIchimokusViewModel
    {
        private readonly IIchimokuCloudsViewModelFactory _ichimokuCloudsViewModelFactory;
        private readonly IUIThreadIndicatorInstanceRepository _indicatorInstanceRepository;
        private readonly IIndicatorLineViewModelFactory _indicatorLineViewModelFactory;

        public CloudsOfIchimokusViewModel(IUIThreadIndicatorInstanceRepository indicatorInstanceRepository,
                                          IIchimokuCloudsViewModelFactory ichimokuCloudsViewModelFactory,
                                          IIndicatorLineViewModelFactory indicatorLineViewModelFactory)
        {
            _indicatorInstanceRepository = indicatorInstanceRepository;
            _ichimokuCloudsViewModelFactory = ichimokuCloudsViewModelFactory;
            _indicatorLineViewModelFactory = indicatorLineViewModelFactory;
            Collection = new ObservableCollectionWithAsserts<IIchimokuCloudsViewModel>();

            // Seeds from the current instances before subscribing, so Ichimoku indicators that
            // already exist also get clouds.
            AddInstances(_indicatorInstanceRepository.Instances);
            _indicatorInstanceRepository.Instances.ItemsAdded += AddInstances;
            _indicatorInstanceRepository.Instances.ItemsRemoved += RemoveInstances;
            _indicatorInstanceRepository.Instances.Cleared += RemoveAll;
        }

        public ObservableCollectionWithAsserts<IIchimokuCloudsViewModel> Collection { get; }

        private void AddInstances(IReadOnlyCollection<IUIThreadIndicatorInstance> instances)
        {
            // Only instances whose metadata type equals IchimokuKinkoHyo exactly qualify; a
            // derived type would not pass this equality check.
            foreach (var instance in instances.Where(i => i.Settings.Metadata.Type == typeof(IchimokuKinkoHyo)))
            {
                var senkouSpanA = CreateLine(instance, nameof(IchimokuKinkoHyo.SenkouSpanA));
                var senkouSpanB = CreateLine(instance, nameof(IchimokuKinkoHyo.SenkouSpanB));
                // Both spans are needed to fill a cloud; if only one resolves, no cloud is added
                // for that instance.
                if (senkouSpanA != null && senkouSpanB != null)
                {
                    Collection.Add(_ichimokuCloudsViewModelFactory.Create(instance.Settings.InstanceId, senkouSpanA, senkouSpanB));
                }
            }
        }

        /// <summary>
        /// Resolves a span in three steps: the metadata line whose TargetProperty matches the given
        /// name, then the data series and the styled line that share that line's type. Returns null
        /// when the series or the line is missing.
        /// </summary>
        private IIndicatorLineViewModel CreateLine(IUIThreadIndicatorInstance instance, string targetProperty)
        {
            var lineMetadata = instance.Settings.Metadata.Lines.FirstOrDefault(l => l.TargetProperty == targetProperty);
            var dataSeries = instance.DataSeries.FirstOrDefault(s => s.LineType == lineMetadata?.Type);
            var line = instance.Lines.FirstOrDefault(l => l.Type == lineMetadata?.Type);
            return dataSeries == null || line == null ? null : _indicatorLineViewModelFactory.Create(dataSeries, line, instance);
        }

        private void RemoveInstances(IReadOnlyCollection<IUIThreadIndicatorInstance> instances)
        {
            var instanceIds = instances.Select(i => i.Settings.InstanceId).ToArray();
            // Matches clouds by instance id. The ToArray copy lets clouds be removed without
            // changing the sequence being enumerated.
            foreach (var clouds in Collection.Where(c => instanceIds.Contains(c.IndicatorInstanceId)).ToArray())
            {
                Collection.Remove(clouds);
                clouds.Dispose();
            }
        }

        /// <summary>
        /// Iterates over a copy for the same reason, disposing each cloud after taking it out of
        /// the list.
        /// </summary>
        private void RemoveAll()
        {
            foreach (var clouds in Collection.ToArray())
            {
                Collection.Remove(clouds);
                clouds.Dispose();
            }
        }

        public void Dispose()
        {
            _indicatorInstanceRepository.Instances.ItemsAdded -= AddInstances;
            _indicatorInstanceRepository.Instances.ItemsRemoved -= RemoveInstances;
            _indicatorInstanceRepository.Instances.Cleared -= RemoveAll;
            RemoveAll();
        }
    }
}
