/*
 * Registers a container singleton that wraps each domain allocation in a new details view model.
 * The result is typed as the general allocation view model. Every call creates a fresh instance,
 * which the caller then owns and disposes.
 */
using Core.Container.Attributes;
using Mobile.Domain.MemoryProfiling;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    [Export(InstanceKind.Singleton, typeof(IMemoryTrafficAllocationViewModelFactory))]
    public class MemoryTrafficAllocationViewModelFactory : IMemoryTrafficAllocationViewModelFactory
    {
        public IMemoryTrafficAllocationViewModel Create(MemoryTrafficAllocation allocation)
        {
            return new MemoryTrafficAllocationDetailsViewModel(allocation);
        }
    }
}
