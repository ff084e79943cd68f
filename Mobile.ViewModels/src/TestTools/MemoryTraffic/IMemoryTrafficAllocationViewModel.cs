/*
 * Disposable view of one type's memory traffic: its name with allocation, collection and remaining
 * counts.
 */
using System;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    public interface IMemoryTrafficAllocationViewModel : IDisposable
    {
        string TypeName { get; }
        long TotalAllocations { get; }
        long TotalCollections { get; }
        long Remaining { get; }
    }
}
