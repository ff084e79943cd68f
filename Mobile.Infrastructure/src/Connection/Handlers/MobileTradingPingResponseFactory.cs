/*
 * Wraps a measured ping time in a single MarketPingResponse and returns it as a one-element object
 * array for the ping handlers.
 */
using System;
using Core.Container.Attributes;
using Mobile.Connection.Handlers.InboundAndOutbound.PingHandlers;
using Mobile.Infrastructure.Server.Responses;

namespace Mobile.Infrastructure.Connection.Handlers
{
    [Export(typeof(ITradingPingResponseFactory))]
    public class MobileTradingPingResponseFactory : ITradingPingResponseFactory
    {
        public object[] CreateResponse(TimeSpan pingTime)
        {
            return new object[]
                   {
                       new MarketPingResponse(pingTime)
                   };
        }
    }
}
