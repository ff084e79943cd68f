// Stand-in server (stubs/Server): social requests the app sends after sign-in: the user's partner (who invited them:
// nobody here, so refused) and the count of traders the user invited (none).
using Core.Protobuf.Social;

namespace Server.Identity
{
    public sealed class PartnerModule : IServerModule
    {
        public PartnerModule(ServerState state)
        {
        }

        public void Register(Dispatcher dispatcher)
        {
            dispatcher.On<ProtoSLGetMyPartnerReq>((connection, request, id) =>
            {
                if (connection.RequireUser(id) != null)
                {
                    connection.SendError(id, "SL_PARTNER_NOT_FOUND", "The user has no partner");
                }
            });
            dispatcher.On<ProtoSLGetMyInvitedTradersReq>((connection, request, id) =>
            {
                if (connection.RequireUser(id) != null)
                {
                    connection.Send(new ProtoSLGetMyInvitedTradersRes { TotalActiveInvitedTradersCount = 0 }, id);
                }
            });
        }
    }
}
