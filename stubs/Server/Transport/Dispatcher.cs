// Stand-in server (stubs/Server): routes each request of a connection to the handler registered for its payload
// type; a request that no module serves is answered with ProtoErrorRes, so that the app never waits forever.
using System;
using System.Collections.Generic;
using System.IO;
using Core.Protobuf.Common;
using ProtoBuf;

namespace Server
{
    public sealed class Dispatcher
    {
        private readonly Dictionary<uint, (Type Type, Action<Connection, object, string> Handler)> _handlers = new Dictionary<uint, (Type, Action<Connection, object, string>)>();
        private readonly object _lock = new object();

        /// <summary>The request's payload type comes from <c>new TReq().PayloadType</c>; the string is its clientMsgId.</summary>
        public void On<TReq>(Action<Connection, TReq, string> handler) where TReq : IHasPayloadType, new()
        {
            var payloadType = new TReq().PayloadType;
            if (_handlers.ContainsKey(payloadType))
            {
                Console.WriteLine($"warning: {typeof(TReq).Name} ({payloadType}) is registered twice; the later handler serves it");
            }
            _handlers[payloadType] = (typeof(TReq), (connection, request, id) => handler(connection, (TReq)request, id));
        }

        public bool Serves(uint payloadType) => _handlers.ContainsKey(payloadType);

        /// <summary>Handlers run one at a time (one lock for the whole server), so modules need no locking of their own.</summary>
        internal void Dispatch(Connection connection, uint payloadType, byte[] payload, string clientMsgId)
        {
            if (!_handlers.TryGetValue(payloadType, out var entry))
            {
                Log.Line($"{connection}: no handler for payload type {payloadType} (id {clientMsgId})");
                connection.SendError(clientMsgId, "NOT_SUPPORTED", $"The stand-in server does not serve payload type {payloadType}");
                return;
            }
            object request;
            using (var stream = new MemoryStream(payload ?? Array.Empty<byte>()))
            {
                request = Serializer.NonGeneric.Deserialize(entry.Type, stream);
            }
            Log.Line($"{connection} <- {entry.Type.Name} (id {clientMsgId})");
            lock (_lock)
            {
                try
                {
                    entry.Handler(connection, request, clientMsgId);
                }
                catch (Exception e)
                {
                    Log.Line($"{connection}: {entry.Type.Name} failed: {e}");
                    connection.SendError(clientMsgId, "INTERNAL_ERROR", e.Message);
                }
            }
        }
    }
}
