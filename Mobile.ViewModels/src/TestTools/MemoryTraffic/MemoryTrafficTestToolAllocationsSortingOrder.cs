/*
 * The two sort keys for the allocations list: remaining count or allocated count.
 */
namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    public enum MemoryTrafficTestToolAllocationsSortingOrder
    {
        ByRemainingCount,
        ByAllocatedCount
    }
}
