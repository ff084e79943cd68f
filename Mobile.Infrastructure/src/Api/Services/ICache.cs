/*
 * Keyed cache: Initialize takes a number of minutes, Put stores a value, and TryGet returns a
 * TryResult.
 */
using Mobile.Domain.Time;
using Mobile.Domain.TryResult;
using System;

namespace Mobile.Infrastructure.Api.Services
{
    public interface ICache<TKey, TValue>
    {
        void Initialize(Int32 minutes);

        void Put(TKey key, TValue value);

        TryResult<TValue> TryGet(TKey key);
    }
}
