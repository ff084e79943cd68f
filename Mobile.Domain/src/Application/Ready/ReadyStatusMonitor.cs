/*
 * Combines providers into one ready flag that is true only while all of them are ready, and also
 * true for an empty list because All over nothing is true. The exported factory only constructs a
 * monitor.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.TestInstrumentation;

namespace Mobile.Domain.Application.Ready
{
    [Export(InstanceKind.Factory, typeof(IReadyStatusMonitorFactory))]
    public class ReadyStatusMonitorFactory : IReadyStatusMonitorFactory
    {
        public IReadyStatusMonitor Create(params IReadyStatusProvider[] providers)
        {
            return new ReadyStatusMonitor(providers);
        }
    }
    
    public sealed class ReadyStatusMonitor : ReadyStatusProviderBase, IReadyStatusMonitor
    {
        private readonly IReadyStatusProvider[] _providers;
        /// <summary>
        /// One listener instance is shared across all providers, so Dispose removes exactly what
        /// was added.
        /// </summary>
        private readonly IsReadyChangedEventListener _isReadyChangedEventListener;

        public ReadyStatusMonitor(params IReadyStatusProvider[] providers)
        {
            _providers = providers;
            _isReadyChangedEventListener = new IsReadyChangedEventListener(OnProviderIsReadyChanged);
            SetupSubscription(providers);

            // The first value goes through the IsReady setter; since the flag starts false, an
            // all-ready start raises Ready and the change events before any outside listener can
            // be attached.
            UpdateIsReady();
        }

        private void SetupSubscription(IEnumerable<IReadyStatusProvider> providers)
        {
            foreach (var provider in providers)
            {
                provider.IsReadyChangedEvent.AddListener(_isReadyChangedEventListener);
            }
        }

        private void OnProviderIsReadyChanged(IReadyStatusProvider readyStatusProvider)
        {
            UpdateIsReady();
        }

        private void UpdateIsReady()
        {
            // Any provider change triggers a full recount; e.g. ready, ready and not ready give
            // false.
            IsReady = _providers.All(statusProvider => statusProvider.IsReady);
        }

        /// <summary>
        /// Dispose only detaches from providers; this monitor's own subscribers stay attached.
        /// </summary>
        public void Dispose()
        {
            foreach (var provider in _providers)
            {
                provider.IsReadyChangedEvent.RemoveListener(_isReadyChangedEventListener);
            }
        }
    }
}
