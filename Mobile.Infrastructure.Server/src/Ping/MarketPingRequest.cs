using Mobile.Connection.Connection.Requests;

namespace Mobile.Infrastructure.Server.Ping
{
    /// <summary>
    /// Sent through the trading pipeline, whose ping handler times it as a proxy ping.
    /// </summary>
    public class MarketPingRequest : IPingRequest
    {
    }
}
