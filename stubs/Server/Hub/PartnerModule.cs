// Stand-in server (stubs/Server/Hub): the partner programme: its ranks (ProtoCIDGetPartnerRanksReq 1303/1304), the
// rank a partner holds by its month's volume (none is traded through this server, so the first), and requests to
// become a partner (1305/1306), kept with the user and approved at once (the account then trades as a partner's).
using System.Linq;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.Server.Common;

namespace Server
{
    public sealed class PartnerModule : IServerModule
    {
        private static readonly (string Name, int ParentPartner, int Broker, double Volume)[] Ranks =
        {
            ("Bronze", 10, 60, 0), ("Silver", 10, 50, 5_000_000), ("Gold", 10, 40, 25_000_000)
        };

        private readonly ServerState _state;

        public PartnerModule(ServerState state)
        {
            _state = state;
        }

        public void Register(Dispatcher dispatcher)
        {
            dispatcher.On<ProtoCIDGetPartnerRanksReq>((connection, request, id) => CloudModule.Signed(connection, id, user =>
            {
                var response = new ProtoCIDGetPartnerRanksRes { CurrentMonthVolumeInUsd = 0 };
                response.Rank.AddRange(Ranks.Select((rank, index) => new ProtoCIDPartnerRank
                {
                    Id = index + 1, Name = rank.Name, ParentPartnerPercentage = rank.ParentPartner, BrokerPercentage = rank.Broker, Volume = rank.Volume
                }));
                response.CurrentRankId = response.Rank.Last(rank => rank.Volume <= response.CurrentMonthVolumeInUsd).Id;
                connection.Send(response, id);
            }));
            dispatcher.On<ProtoCIDRequestPartnerStatusReq>((connection, request, id) => CloudModule.Signed(connection, id, user =>
            {
                if (!user.Hub.PartnerRequests.Contains(request.TraderLogin))
                {
                    user.Hub.PartnerRequests.Add(request.TraderLogin);
                    _state.Save();
                }
                connection.Send(new ProtoCIDRequestPartnerStatusRes(), id);
                // The broker approves the request: the account becomes a partner's, and its trading sessions are told
                // that the trader changed (the app asks for it again).
                var account = user.Accounts.FirstOrDefault(a => a.Login == request.TraderLogin);
                if (account != null && !account.IsPartner)
                {
                    account.IsPartner = true;
                    _state.Save();
                    foreach (var trading in _state.Connections.Where(c => c.Kind == ConnectionKind.Trading && c.Account?.Id == account.Id))
                        trading.Send(new ProtoTraderUpdatedEvent());
                }
            }));
        }
    }
}
