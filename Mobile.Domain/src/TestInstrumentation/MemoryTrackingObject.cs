using System;
using Mobile.Domain.MemoryProfiling;

namespace Mobile.Domain.TestInstrumentation
{
    /// <summary>
    /// Base of objects whose creations and collections MemoryTrafficService counts.
    /// </summary>
    public class MemoryTrackingObject
    {
        public MemoryTrackingObject()
        {
            MemoryTrafficService.OnAllocated(GetType());
        }

        ~MemoryTrackingObject()
        {
            MemoryTrafficService.OnCollected(GetType());
        }
    }
}
