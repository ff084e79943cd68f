using Mobile.Domain.MemoryProfiling;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    /// <summary>
    /// A snapshot of the counts of one type, taken when the list is built.
    /// </summary>
    public class MemoryTrafficAllocationDetailsViewModel : IMemoryTrafficAllocationDetailsViewModel
    {
        public MemoryTrafficAllocationDetailsViewModel(MemoryTrafficAllocation allocation)
        {
            TypeName = allocation.TypeName;
            TotalAllocations = allocation.TotalAllocations;
            TotalCollections = allocation.TotalCollections;
        }

        public string TypeName { get; }

        public long TotalAllocations { get; }

        public long TotalCollections { get; }

        public long Remaining => TotalAllocations - TotalCollections;

        public void Dispose()
        {
        }
    }
}
