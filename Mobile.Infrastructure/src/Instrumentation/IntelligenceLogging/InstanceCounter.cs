/*
 * Counts how often each value has been seen, one dictionary entry per distinct value.
 */
using System.Collections.Generic;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
    public class InstanceCounter<T>
    {
        private readonly Dictionary<T, uint> _counterByHashCode = new Dictionary<T, uint>();

        public uint Count(T instance)
        {
            // Returns the count including this call; for example, the sixth call for one value
            // returns 6. checked makes overflow throw instead of wrapping.
            uint count = checked(_counterByHashCode.GetOrCreateItem(instance) + 1);
            _counterByHashCode[instance] = count;
            return count;
        }
    }
}
