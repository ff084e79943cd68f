/*
 * Immutable holder of a single measured ping duration, set at construction.
 */
using System;

namespace Mobile.Connection.Connection.Responses
{
    public class PingResponse
    {
        public PingResponse(TimeSpan pingTime)
        {
            PingTime = pingTime;
        }

        public TimeSpan PingTime { get; }
    }
}
