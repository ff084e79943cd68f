using System;
using Mobile.Connection.Connection.Responses;

namespace Mobile.Infrastructure.Server.Responses
{
    /// <summary>
    /// The round-trip time of one ping over the trading connection.
    /// </summary>
    public class MarketPingResponse : PingResponse
    {
        public MarketPingResponse(TimeSpan pingTime) : base(pingTime)
        {
        }
    }
}
