/*
 * Builds a ping response, as an untyped object array, from a ping time.
 */
using System;

namespace Mobile.Connection.Handlers.InboundAndOutbound.PingHandlers
{
    public interface IPingResponseFactory
    {
        object[] CreateResponse(TimeSpan pingTime);
    }
}
