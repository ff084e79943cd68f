using System;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Copy.Followers.Equity
{
    /// <summary>The equity of one follower, null until loaded.</summary>
    public interface IFollowerEquityValueSource : IValueSource<decimal?>, IDisposable
    {
    }
}
