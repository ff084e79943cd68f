using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Mobile.Domain.MemoryProfiling
{
    /// <summary>
    /// Per-type counts of created and collected tracked objects (see MemoryTrackingObject), read by the
    /// memory traffic test tool.
    /// </summary>
    public static class MemoryTrafficService
    {
        private static readonly ConcurrentDictionary<Type, MemoryTrafficAllocation> _allocations =
            new ConcurrentDictionary<Type, MemoryTrafficAllocation>();

        public static IEnumerable<KeyValuePair<Type, MemoryTrafficAllocation>> Allocations => _allocations;

        public static void OnAllocated(Type type) => Get(type).OnAllocated();

        public static void OnCollected(Type type) => Get(type).OnCollected();

        private static MemoryTrafficAllocation Get(Type type) =>
            _allocations.GetOrAdd(type, t => new MemoryTrafficAllocation(t.FullName));
    }
}
