using System;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Copy.Followers
{
    /// <summary>Digits of the deposit currency of the follower's parent account; 0 until it is known.</summary>
    public interface IFollowerCurrencyDigitsValueSource : IValueSource<int>, IDisposable
    {
    }
}
