/*
 * Builds aggregators over several HasChanges providers. A fixed aggregator takes its providers
 * once, while a variable one can add or remove them later. Each kind has both params and
 * enumerable overloads.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Instrumentation.ChangesTracking
{
    public interface IHasChangesAggregatorFactory
    {
        IHasChangesAggregator Create(params IHasChangesProvider[] providers);
        IHasChangesAggregator Create(IEnumerable<IHasChangesProvider> providers);

        IVariableHasChangesAggregator CreateVariable(IEnumerable<IHasChangesProvider> providers);
        IVariableHasChangesAggregator CreateVariable(params IHasChangesProvider[] providers);
    }
}
