/*
 * Keeps an in-memory key-value cache that is emptied whenever the foreground application state
 * raises Deactivated or the memory events source asks for a full cleanup. Add and the clearing
 * handler assert the UI thread, and the dictionary has no locking, so all access is expected
 * there. Dispose detaches both handlers but does not clear the cache.
 */
using System.Collections.Generic;
using Core.Tools.Threading.Asserts;
using Mobile.Droid.Infrastructure.Application;
using System.Diagnostics.CodeAnalysis;

namespace Mobile.Droid.Infrastructure.Services
{
  public class CacheUIThreadService<TKey, TValue> : ICacheUIThreadService<TKey, TValue>
  {
    private readonly Dictionary<TKey, TValue> _cache = new Dictionary<TKey, TValue>();
    private readonly IForegroundUIThreadApplicationState _foregroundUIThreadApplicationState;
    private readonly IDroidMemoryUIThreadEventsSource _memoryUIThreadEventsSource;

    public CacheUIThreadService(IForegroundUIThreadApplicationState foregroundUIThreadApplicationState, IDroidMemoryUIThreadEventsSource memoryUIThreadEventsSource)
    {
      _foregroundUIThreadApplicationState = foregroundUIThreadApplicationState;
      _memoryUIThreadEventsSource = memoryUIThreadEventsSource;

      _foregroundUIThreadApplicationState.Deactivated += ClearCache;
      _memoryUIThreadEventsSource.FullMemoryCleanupRequired += ClearCache;
    }

    public void Add(TKey key, TValue value)
    {
      ThreadAssert.IsUI();

      // Dictionary.Add throws on a key already present, so check TryGetValue first or use distinct
      // keys.
      _cache.Add(key, value);
    }

    public bool TryGetValue(TKey key, [NotNullWhen(true)]out TValue value)
    {
      return _cache.TryGetValue(key, out value);
    }

    private void ClearCache()
    {
      ThreadAssert.IsUI();

      _cache.Clear();
    }

    public void Dispose()
    {
      _foregroundUIThreadApplicationState.Deactivated -= ClearCache;
      _memoryUIThreadEventsSource.FullMemoryCleanupRequired -= ClearCache;
    }
  }
}
