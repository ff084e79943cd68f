/*
 * Builds a pipeline with the protobuf upgrade handshake handler ahead of a recording inbound
 * handler. It checks that a ConnectedMessage makes the handshake handler write an HTTP upgrade
 * request to the network channel and then pass the same message on. RecordingChannel and
 * RecordingHandler capture what leaves the pipeline on each side, so no socket is involved.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Connection.Connection;
using Mobile.Connection.Connection.Channel;
using Mobile.Connection.Connection.Channel.Messages;
using Mobile.Connection.Connection.Pipelines;
using Mobile.Connection.Handlers;
using Mobile.Connection.Handlers.Outbound.Handshake;
using Mobile.Connection.Http;
using Xunit;

namespace Mobile.Tests.Connection
{
    public class HandshakeTests
    {
        private sealed class RecordingChannel : INetworkChannel
        {
            public readonly List<IOutboundPipelineMessage> Sent = new List<IOutboundPipelineMessage>();

            public void HandleOutboundStream(IOutboundPipelineMessage message) => Sent.Add(message);
        }

        private sealed class RecordingHandler : IInboundHandler
        {
            public readonly List<IInboundPipelineMessage> Received = new List<IInboundPipelineMessage>();

            public void HandleInboundStream(IInboundHandlerContext context, IInboundPipelineMessage message) => Received.Add(message);
        }

        [Fact]
        public void ConnectedSendsUpgradeRequestAndPassesConnectedOn()
        {
            var loggerFactory = LoggerFactory.GetLoggerFactory("test");
            // The two handlers built from this factory work with only the HTTP text serializer;
            // the other constructor arguments are null.
            var handlers = new ConnectionPipelineHandlerFactory(null, null, new HttpTextSerializer(), null, null);
            var final = new RecordingHandler();
            // Inbound order matters: the handshake handler sees the ConnectedMessage first and
            // must forward it for the recording handler to receive it. The outbound
            // ProtoMessage-to-bytes handler sits between the pipeline and the channel.
            var pipeline = PipelineBuilder.Create()
                .AddInboundStreamHandler(handlers.CreateUpgradeToProtobufHandshakeHandler(new ServerUpgradeToProtobufHandshakeGenerator(), loggerFactory))
                .AddInboundStreamHandler(final)
                .AddOutboundStreamHandler(handlers.CreateProtoMessageToBytesHandler())
                .Build(loggerFactory.GetRootLogger());
            var channel = new RecordingChannel();
            // Without a channel set, the outbound request would have nowhere to go.
            pipeline.SetNetworkChannel(channel);

            var connected = new ConnectedMessage(new ConnectionEndPoint("trade.example", "", 5035));
            pipeline.SendInboundStream(connected);

            // Exactly one outbound message is expected: the upgrade request, carried as bytes.
            var sent = Assert.IsType<SendBytesMessage>(channel.Sent.Single());
            // The request line targets the endpoint's host and port. It is followed by the Upgrade
            // and Proxy-Protocol headers and the blank line that ends the header block, compared
            // byte for byte.
            Assert.Equal(
                "GET https://trade.example:5035/ HTTP/1.1\r\nUpgrade: protobuf\r\nProxy-Protocol: cserver-proxy-v1\r\n\r\n",
                Encoding.UTF8.GetString(sent.Buffer.Bytes, 0, sent.Buffer.Length));
            // The recording handler receives the same instance, not a copy: the handshake handler
            // forwards the message itself.
            Assert.Same(connected, final.Received.Single());
            // Releases the send buffer that the channel was handed.
            sent.Dispose();
        }
    }
}
