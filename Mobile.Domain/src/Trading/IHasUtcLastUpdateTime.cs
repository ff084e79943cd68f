/*
 * Order.Update copies the last-update time only from sources that implement this.
 */
using System;

namespace Mobile.Domain.Trading
{
    public interface IHasUtcLastUpdateTime
    {
        DateTime UtcLastUpdateTime { get; }
    }
}
