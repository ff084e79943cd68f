// Stand-in server (stubs/Server/Hub): the hub cloud (payloads 7000+), a per-user store of serialized objects by type
// and key with a version each: cloud watchlists and their order. Every change is also pushed as a create, update or
// remove event to the user's hub connections, which is how the app learns of it. A search filters on the broker
// name that watchlists and orders carry.
using System;
using System.IO;
using System.Linq;
using Core.Protobuf.CId.Messages;
using ProtoBuf;

namespace Server
{
    public sealed class CloudModule : IServerModule
    {
        private readonly ServerState _state;

        public CloudModule(ServerState state)
        {
            _state = state;
        }

        public void Register(Dispatcher dispatcher)
        {
            dispatcher.On<ProtoHubCloudGetAllReq>((connection, request, id) => Signed(connection, id, user =>
            {
                var response = new ProtoHubCloudGetAllRes();
                response.Object.AddRange(Objects(user, request.Type).Select(ToProto));
                connection.Send(response, id);
            }));
            dispatcher.On<ProtoHubCloudSearchReq>((connection, request, id) => Signed(connection, id, user =>
            {
                var response = new ProtoHubCloudSearchRes();
                response.Object.AddRange(Objects(user, request.Type)
                    .Where(item => request.Filter.All(filter => Matches(item, filter)))
                    .Select(ToProto));
                connection.Send(response, id);
            }));
            dispatcher.On<ProtoHubCloudCreateReq>((connection, request, id) => Signed(connection, id, user =>
            {
                if (string.IsNullOrEmpty(request.Key) || Find(user, request.Type, request.Key) != null)
                {
                    connection.SendError(id, "ALREADY_EXISTS", $"A cloud object with key '{request.Key}' exists");
                    return;
                }
                var item = new CloudObject { Type = (int)request.Type, Key = request.Key, Version = 1, Data = request.Data };
                user.Hub.Cloud.Add(item);
                _state.Save();
                connection.Send(new ProtoHubCloudCreateRes { NewVersion = (int)item.Version }, id);
                Push(user, new ProtoHubCloudCreateEvent { Type = request.Type, Key = item.Key, Version = item.Version, Data = item.Data });
            }));
            dispatcher.On<ProtoHubCloudUpdateReq>((connection, request, id) => Signed(connection, id, user =>
            {
                var item = Find(user, request.Type, request.Key);
                if (item == null)
                {
                    connection.SendError(id, "NOT_FOUND", $"No cloud object with key '{request.Key}'");
                    return;
                }
                if (request.Version != item.Version)
                {
                    connection.SendError(id, "VERSION_CONFLICT", $"Version {request.Version} is not the current {item.Version}");
                    return;
                }
                item.Version++;
                item.Data = request.Data;
                _state.Save();
                connection.Send(new ProtoHubCloudUpdateRes { NewVersion = (int)item.Version }, id);
                Push(user, new ProtoHubCloudUpdateEvent { Type = request.Type, Key = item.Key, Version = item.Version, Data = item.Data });
            }));
            // The removal has no reply type of its own: the remove event answers the request and tells the other
            // connections.
            dispatcher.On<ProtoHubCloudRemoveReq>((connection, request, id) => Signed(connection, id, user =>
            {
                var item = Find(user, request.Type, request.Key);
                if (item == null)
                {
                    connection.SendError(id, "NOT_FOUND", $"No cloud object with key '{request.Key}'");
                    return;
                }
                user.Hub.Cloud.Remove(item);
                _state.Save();
                var removed = new ProtoHubCloudRemoveEvent { Type = request.Type, Key = item.Key, LastVersion = (int)item.Version };
                connection.Send(removed, id);
                Push(user, removed, connection);
            }));
        }

        /// <summary>Runs the handler for the connection's signed-in user; a connection without one gets an error.</summary>
        internal static void Signed(Connection connection, string id, Action<User> handler)
        {
            var user = connection.RequireUser(id);
            if (user != null)
            {
                handler(user);
            }
        }

        /// <summary>Sends an event to every open hub connection of the user (but the one left out).</summary>
        internal static void Push(ServerState state, User user, Core.Protobuf.Common.IHasPayloadType message, Connection except = null)
        {
            foreach (var connection in state.Connections.Where(c => c.Kind == ConnectionKind.Hub && c.User?.Id == user.Id && c != except))
            {
                connection.Send(message);
            }
        }

        private void Push(User user, Core.Protobuf.Common.IHasPayloadType message, Connection except = null) => Push(_state, user, message, except);

        private static System.Collections.Generic.IEnumerable<CloudObject> Objects(User user, ProtoHubCloudObjectType type) =>
            user.Hub.Cloud.Where(item => item.Type == (int)type);

        private static CloudObject Find(User user, ProtoHubCloudObjectType type, string key) =>
            Objects(user, type).FirstOrDefault(item => item.Key == key);

        private static ProtoHubCloudObject ToProto(CloudObject item) =>
            new ProtoHubCloudObject { Type = (ProtoHubCloudObjectType)item.Type, Key = item.Key, Version = item.Version, Data = item.Data };

        /// <summary>The one field a search filters on is the broker name that watchlists and their order carry.</summary>
        private static bool Matches(CloudObject item, ProtoHubCloudFilter filter)
        {
            if (filter.Key != "brokerName")
            {
                return false;
            }
            using var stream = new MemoryStream(item.Data ?? Array.Empty<byte>());
            var brokerName = item.Type == (int)ProtoHubCloudObjectType.WatchlistOrder
                ? Serializer.Deserialize<ProtoHubCloudSymbolWatchListOrder>(stream).BrokerName
                : Serializer.Deserialize<ProtoHubCloudSymbolWatchList>(stream).BrokerName;
            return brokerName == filter.Value;
        }
    }
}
