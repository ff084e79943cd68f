/*
 * Builds connection buffers for the pipeline's frame protocol. Each call returns a new
 * ConnectionBuffer with its own ProtobufMessageNewFrameProtocolRecognizer, and all of them share
 * the one injected memory stream service. The class is exported to the container as
 * IConnectionBufferFactory.
 */
using Core.Container.Attributes;
using Mobile.Connection.Connection.Network;
using Mobile.Connection.Implementation.Connection;

namespace Mobile.Connection.Handlers.Inbound
{
    [Export(typeof(IConnectionBufferFactory))]
    public class ConnectionBufferFactory : IConnectionBufferFactory
    {
        public ConnectionBufferFactory(IMemoryStreamService memoryStreamService)
        {
            _memoryStreamService = memoryStreamService;
        }

        /// <inheritdoc />
        public IConnectionBuffer CreateConnectionBufferForNewFrameProtocol()
        {
            return new ConnectionBuffer(new ProtobufMessageNewFrameProtocolRecognizer(), _memoryStreamService);
        }

        private readonly IMemoryStreamService _memoryStreamService;
    }
}
