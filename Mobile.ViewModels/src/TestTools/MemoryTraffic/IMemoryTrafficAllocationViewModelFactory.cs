/*
 * Turns one domain memory traffic allocation record into a view model for display.
 */
using Mobile.Domain.MemoryProfiling;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    public interface IMemoryTrafficAllocationViewModelFactory
    {
        IMemoryTrafficAllocationViewModel Create(MemoryTrafficAllocation allocation);
    }
}
