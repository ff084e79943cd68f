/*
 * Builds a reference counter that creates each key's value through the given function.
 */
using System;

namespace Mobile.Domain.ReferenceCounter
{
    public interface IReferenceCounterFactory
    {
        IReferenceCounter<TKey, TValue> Create<TKey, TValue>(Func<TKey, TValue> createValue);
    }
}
