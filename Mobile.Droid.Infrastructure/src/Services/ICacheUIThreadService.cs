/*
 * Key-value cache in which a true TryGetValue result guarantees a non-null value.
 */
using System.Diagnostics.CodeAnalysis;

namespace Mobile.Droid.Infrastructure.Services
{
  public interface ICacheUIThreadService<TKey, TValue>
  {
    void Add(TKey key, TValue value);

    bool TryGetValue(TKey key, [NotNullWhen(true)] out TValue value);
  }
}
