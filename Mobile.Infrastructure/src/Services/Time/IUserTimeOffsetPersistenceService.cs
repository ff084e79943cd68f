/*
 * Reads and writes the user's time offset as a TimeSpan.
 */
using System;

namespace Mobile.Infrastructure.Services.Time
{
    public interface IUserTimeOffsetPersistenceService
    {
        TimeSpan UserTimeOffset { get; set; }
    }
}
