using System;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Copy.Followers.Roi
{
    /// <summary>The all-time ROI of one follower, null until loaded.</summary>
    public interface IFollowerAllTimeRoiValueSource : IValueSource<decimal?>, IDisposable
    {
    }
}
