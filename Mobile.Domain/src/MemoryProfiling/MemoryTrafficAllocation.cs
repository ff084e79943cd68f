using System.Threading;

namespace Mobile.Domain.MemoryProfiling
{
    /// <summary>
    /// Counts of the tracked objects of one type: how many were created and how many the GC collected.
    /// </summary>
    public sealed class MemoryTrafficAllocation
    {
        private long _totalAllocations;
        private long _totalCollections;

        public MemoryTrafficAllocation(string typeName)
        {
            TypeName = typeName;
        }

        public string TypeName { get; }

        public long TotalAllocations => Interlocked.Read(ref _totalAllocations);

        public long TotalCollections => Interlocked.Read(ref _totalCollections);

        internal void OnAllocated() => Interlocked.Increment(ref _totalAllocations);

        internal void OnCollected() => Interlocked.Increment(ref _totalCollections);
    }
}
