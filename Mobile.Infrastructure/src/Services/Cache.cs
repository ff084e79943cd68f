/*
 * Keeps values in memory per key with a lifetime in minutes, using local time from
 * ILocalTimeService for timestamps and expiry. Initialize must be called exactly once before Put
 * or TryGet, which otherwise throw InvalidOperationException. Expired entries are removed lazily,
 * when they are looked up.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Time;
using Mobile.Domain.TryResult;
using Mobile.Infrastructure.Api.Services;

namespace Mobile.Infrastructure.Services
{
    public class Cache<TKey, TValue> : ICache<TKey, TValue>
    {
        private readonly Dictionary<TKey, CacheItem<TValue>> _data = new Dictionary<TKey, CacheItem<TValue>>();
        private readonly ILocalTimeService _localTimeService;
        private Int32? _cacheLifetimeMinutes;

        public Cache(ILocalTimeService localTimeService)
        {
            _localTimeService = localTimeService;
        }

        public void Initialize(Int32 minutes)
        {
            // A second Initialize call throws, so the lifetime cannot change after setup.
            if (_cacheLifetimeMinutes.HasValue)
                throw new InvalidOperationException("Already initialized.");

            _cacheLifetimeMinutes = minutes;
        }

        public void Put(TKey key, TValue value)
        {
            CheckIsInitialized();
            // Overwrites any existing entry for the key and restarts its lifetime.
            _data[key] = new CacheItem<TValue>
            {
                Value = value,
                Updated = _localTimeService.LocalNow
            };
        }

        public TryResult<TValue> TryGet(TKey key)
        {
            CheckIsInitialized();

            return !Exists(key) ? TryResult.Fail<TValue>() : TryResult.From(_data[key].Value);
        }

        private void CheckIsInitialized()
        {
            if (!_cacheLifetimeMinutes.HasValue)
                throw new InvalidOperationException("Not initialized.");
        }

        private Boolean Exists(TKey key)
        {
            if (!_data.ContainsKey(key))
                return false;

            var cacheItem = _data[key];

            if (!IsExpired(cacheItem.Updated))
            {
                return true;
            }
            else
            {
                _data.Remove(key);
                return false;
            }
        }

        private Boolean IsExpired(DateTime cacheItemUpdatedDateTime)
        {
            // With a 5-minute lifetime, an entry stored at 10:00 is still returned at 10:04:59. It
            // is removed on the first lookup at 10:05 or later.
            return (_localTimeService.LocalNow - cacheItemUpdatedDateTime).TotalMinutes >= _cacheLifetimeMinutes;
        }

        private class CacheItem<T>
        {
            public DateTime Updated;
            public T Value;
        }
    }
}
