/*
 * Builds one NetworkChannel per pipeline; all channels share the TLS connection factory and the
 * buffer pool, while each gets its own logger.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Connection.Connection.Channel;
using Mobile.Connection.Connection.Factories;
using Mobile.Connection.Connection.Pipelines;
using Mobile.Connection.Connection.Services;

namespace Mobile.Infrastructure.Server.Channel
{
    /// <summary>Gives each pipeline its own TLS socket channel.</summary>
    [Export(InstanceKind.Singleton, typeof(INetworkChannelFactory))]
    public sealed class NetworkChannelFactory : INetworkChannelFactory
    {
        private readonly ISslConnectionFactory _sslConnectionFactory;
        private readonly IBufferPoolService _bufferPoolService;

        public NetworkChannelFactory(ISslConnectionFactory sslConnectionFactory, IBufferPoolService bufferPoolService)
        {
            _sslConnectionFactory = sslConnectionFactory;
            _bufferPoolService = bufferPoolService;
        }

        public INetworkChannel Create(IPipeline pipeline, LoggerFactory loggerFactory)
        {
            // A new channel is made on every call, so two pipelines never share a stream, write
            // lock or cancellation.
            return new NetworkChannel(pipeline, _sslConnectionFactory, _bufferPoolService, loggerFactory.GetLogger<NetworkChannel>());
        }
    }
}
