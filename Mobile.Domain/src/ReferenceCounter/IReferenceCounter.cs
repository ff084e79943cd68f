using System.Collections.Generic;

namespace Mobile.Domain.ReferenceCounter
{
    /// <summary>
    /// Shares one value per key among its holders; the value lives while at least one reference is held.
    /// </summary>
    public interface IReferenceCounter<TKey, TValue>
    {
        IReadOnlyCollection<TKey> Keys { get; }

        IReadOnlyCollection<TValue> Values { get; }

        IRW<TValue> GetOrCreate(TKey key);

        TValue TryGetExistingValue(TKey key);
    }
}
