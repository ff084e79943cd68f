/*
 * Singleton that builds request trackers. CreateServerRequest ties a ServerRequest to a command id
 * and a final inbound handler, sharing one error translator. CreateDisconnectedServerRequest
 * returns a request that reports a network error through the main-thread dispatcher.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Connection.Handlers.Inbound;
using Mobile.Domain.Connection;

namespace Mobile.Connection.Connection.ServerRequests
{
    [Export(InstanceKind.Singleton, typeof(IServerRequestFactory))]
    public class ServerRequestFactory : IServerRequestFactory
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IProtoErrorCodeTranslator _protoErrorCodeTranslator;

        public ServerRequestFactory(IMainThreadDispatcher mainThreadDispatcher, IProtoErrorCodeTranslator protoErrorCodeTranslator)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _protoErrorCodeTranslator = protoErrorCodeTranslator;
        }

        public IServerRequest CreateServerRequest(string cmdId, IFinalInboundHandler finalHandler)
        {
            // The request sees only replies that reach finalHandler after its constructor
            // subscribes, so it has to be created before the reply can arrive.
            return new ServerRequest(cmdId, finalHandler, _protoErrorCodeTranslator);
        }

        public IServerRequest CreateDisconnectedServerRequest()
        {
            return new DisconnectedSentRequest(_mainThreadDispatcher);
        }
    }
}
