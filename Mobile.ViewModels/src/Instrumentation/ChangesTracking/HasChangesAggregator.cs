/*
 * Combines any number of change providers into a single HasChanges flag. Each provider's
 * HasChangesChanged event is routed to Update, which recomputes the flag over the whole list and
 * raises the aggregator's own event only when the combined answer changes. A factory creates the
 * same class behind both the fixed and the variable interfaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Instrumentation.ChangesTracking
{
    /// <summary>
    /// Has changes while any of its providers has; HasChangesChanged is raised only when that answer flips.
    /// </summary>
    public class HasChangesAggregator : IVariableHasChangesAggregator
    {
        private readonly List<IHasChangesProvider> _providers = new List<IHasChangesProvider>();
        /// <summary>
        /// Holds the last computed answer and starts as false. If a provider passed to the
        /// constructor already has changes, the flag flips to true inside the constructor, before
        /// anyone can subscribe.
        /// </summary>
        private bool _hasChanges;

        public HasChangesAggregator(IEnumerable<IHasChangesProvider> providers)
        {
            AddRange(providers);
        }

        public bool HasChanges => _hasChanges;

        public event Action HasChangesChanged;

        public void Add(IHasChangesProvider provider)
        {
            _providers.Add(provider);
            provider.HasChangesChanged += Update;
            // The flag is recomputed at once, so adding a provider that already has changes takes
            // effect without waiting for that provider's event.
            Update();
        }

        public void Remove(IHasChangesProvider provider)
        {
            // Only a provider that is in the list gets unhooked and triggers a recompute; unknown
            // providers are ignored. A provider added twice is hooked twice and needs two Remove
            // calls.
            if (_providers.Remove(provider))
            {
                provider.HasChangesChanged -= Update;
                Update();
            }
        }

        public void AddRange(IEnumerable<IHasChangesProvider> providers)
        {
            foreach (var provider in providers)
            {
                Add(provider);
            }
        }

        private void Update()
        {
            // Example: providers reporting false and true give true. If that matches the stored
            // answer, nothing is raised.
            var hasChanges = _providers.Any(provider => provider.HasChanges);
            if (hasChanges == _hasChanges)
            {
                return;
            }
            _hasChanges = hasChanges;
            HasChangesChanged.Raise();
        }

        /// <summary>
        /// Unhooks and forgets every provider but leaves HasChanges at its last value and keeps the
        /// aggregator's own subscribers.
        /// </summary>
        public void Dispose()
        {
            foreach (var provider in _providers)
            {
                provider.HasChangesChanged -= Update;
            }
            _providers.Clear();
        }
    }

    /// <summary>
    /// All four factory methods return the same class; only the interface they return differs.
    /// </summary>
    public class HasChangesAggregatorFactory : IHasChangesAggregatorFactory
    {
        public IHasChangesAggregator Create(params IHasChangesProvider[] providers) => new HasChangesAggregator(providers);

        public IHasChangesAggregator Create(IEnumerable<IHasChangesProvider> providers) => new HasChangesAggregator(providers);

        public IVariableHasChangesAggregator CreateVariable(IEnumerable<IHasChangesProvider> providers) => new HasChangesAggregator(providers);

        public IVariableHasChangesAggregator CreateVariable(params IHasChangesProvider[] providers) => new HasChangesAggregator(providers);
    }
}
