using System;

namespace Mobile.Domain.Time
{
    /// <summary>
    /// The device clock.
    /// </summary>
    public interface ILocalTimeService
    {
        DateTime LocalNow { get; }

        DateTime LocalUtcNow { get; }

        /// <summary>
        /// The device time zone's offset from UTC now.
        /// </summary>
        TimeSpan TimeOffset { get; }
    }
}
