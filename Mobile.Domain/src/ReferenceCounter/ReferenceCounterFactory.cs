/*
 * Registered as a singleton for IReferenceCounterFactory. Each Create call returns a new,
 * independent counter with a dictionary of its own.
 */
using System;
using Core.Container.Attributes;

namespace Mobile.Domain.ReferenceCounter
{
    [Export(InstanceKind.Singleton, typeof(IReferenceCounterFactory))]
    public class ReferenceCounterFactory : IReferenceCounterFactory
    {
        public IReferenceCounter<TKey, TValue> Create<TKey, TValue>(Func<TKey, TValue> createValue)
        {
            return new ReferenceCounter<TKey, TValue>(createValue);
        }
    }
}
