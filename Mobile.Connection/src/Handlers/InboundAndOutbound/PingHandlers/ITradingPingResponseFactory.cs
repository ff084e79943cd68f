/*
 * A separate IPingResponseFactory type with no members of its own.
 */
namespace Mobile.Connection.Handlers.InboundAndOutbound.PingHandlers
{
    public interface ITradingPingResponseFactory : IPingResponseFactory
    {
    }
}
