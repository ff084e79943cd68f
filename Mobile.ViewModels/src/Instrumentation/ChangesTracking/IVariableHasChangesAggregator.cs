/*
 * An aggregator whose set of providers can change after creation. Because it is itself a provider,
 * it can be nested inside another aggregator.
 */
using System;
using System.Collections.Generic;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Instrumentation.ChangesTracking
{
    public interface IVariableHasChangesAggregator : IHasChangesAggregator, IHasChangesProvider, IDisposable
    {
        void Add(IHasChangesProvider provider);
        void Remove(IHasChangesProvider provider);
        void AddRange(IEnumerable<IHasChangesProvider> providers);
    }
}
