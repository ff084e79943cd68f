using System;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Copy.Followers.FundsManagement
{
    /// <summary>Deposit currency of the follower's parent account; null until it is known.</summary>
    public interface IFollowerCurrencyNameValueSource : IValueSource<string>, IDisposable
    {
    }
}
