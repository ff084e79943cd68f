/*
 * Times a round trip to the proxy. An outgoing ping request is replaced by a proxy ping request,
 * and a stopwatch is started. When the proxy ping response arrives, the elapsed time is turned
 * into response messages that are added to the inbound stream. The single stopwatch field is the
 * only state shared by the two directions; null means no ping is in flight.
 */
using System;
using Core.Protobuf.Server.Common;
using Core.Tools.Time;
using Mobile.Connection.Connection.Channel;
using Mobile.Connection.Connection.Channel.Messages;
using Mobile.Connection.Connection.Pipelines;
using Mobile.Connection.Connection.Requests;

namespace Mobile.Connection.Handlers.InboundAndOutbound.PingHandlers
{
    public class PingHandler : IInboundHandler, IOutboundHandler
    {
        private readonly IPingResponseFactory _pingResponseFactory;
        private readonly IStopwatchFactory _stopwatchFactory;
        private IStopwatch _pingStopwatch;

        public PingHandler(IStopwatchFactory stopwatchFactory, IPingResponseFactory pingResponseFactory)
        {
            _stopwatchFactory = stopwatchFactory;
            _pingResponseFactory = pingResponseFactory;
        }

        public void HandleInboundStream(IInboundHandlerContext context, IInboundPipelineMessage message)
        {
            // A disconnect drops any ping in flight, so the next ping request is accepted instead
            // of throwing.
            if (message is DisconnectedMessage)
                _pingStopwatch = null;
            else
            {
                var protoRes = (message as ReceivedResponseOrEventPipelineMessage)?.ResponseOrEvent;
                // A proxy ping response that arrives with no ping in flight is only forwarded, and
                // nothing is created for it.
                if (protoRes is ProtoProxyPingRes && _pingStopwatch != null)
                {
                    _pingStopwatch.Stop();
                    var elapsed = _pingStopwatch.Elapsed;
                    var results = _pingResponseFactory.CreateResponse(elapsed);
                    _pingStopwatch = null;
                    // The created results go ahead of the proxy response itself, each wrapped as a
                    // received message with null as its second argument.
                    foreach (var result in results)
                        context.SendInboundStream(new ReceivedResponseOrEventPipelineMessage(result, null));
                }
            }

            context.SendInboundStream(message);
        }

        public void HandleOutboundStream(IOutboundHandlerContext context, IOutboundPipelineMessage message)
        {
            if (message is SendRequestMessage {ProtoRequest: IPingRequest})
            {
                // A second ping sent before the response or a disconnect throws back to the
                // sender.
                if (_pingStopwatch != null)
                    throw new InvalidOperationException("Only one ping request per time is allowed");

                _pingStopwatch = _stopwatchFactory.Create();
                _pingStopwatch.Start();

                // The caller's request object is not sent; a new proxy ping request goes out in
                // its place.
                context.SendOutboundStream(new SendRequestMessage(new ProtoProxyPingReq(), null));
            }
            else
                context.SendOutboundStream(message);
        }

        public void Dispose()
        {
        }
    }
}
