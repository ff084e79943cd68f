// Stand-in server (stubs/Server): the trading server's login. A trading connection authorizes with a trader
// account's token (from the hub's account list); then the app asks for the assets, the trader (its balance and
// leverage), the open positions and orders (reconcile, from the order engine), the server time and the closed deals,
// and sends its session data.
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Protobuf.Server.Common;

namespace Server.Trading
{
    public sealed class TradingLoginModule : IServerModule
    {
        private readonly ServerState _state;

        public TradingLoginModule(ServerState state)
        {
            _state = state;
        }

        public static long DepositAssetId(TraderAccount account) => OrderEngine.DepositAssetId(account);

        public void Register(Dispatcher dispatcher)
        {
            dispatcher.On<ProtoTraderAuthTokenReq>(Authorize);
            dispatcher.On<ProtoAssetListReq>((connection, request, id) =>
            {
                // The market's assets: currencies an account may hold its deposit in, and the ones its symbols trade.
                var response = new ProtoAssetListRes();
                var depositAssetId = connection.Account == null ? 0 : DepositAssetId(connection.Account);
                response.Asset.AddRange(MarketData.Assets.Select(asset => MarketData.ToProto(asset, depositAssetId)));
                connection.Send(response, id);
            });
            dispatcher.On<ProtoTraderReq>((connection, request, id) =>
            {
                var account = RequireAccount(connection, id);
                if (account != null)
                {
                    connection.Send(new ProtoTraderRes { Trader = Trader(account) }, id);
                }
            });
            dispatcher.On<ProtoReconcileReq>((connection, request, id) =>
            {
                var account = RequireAccount(connection, id);
                if (account != null)
                {
                    connection.Send(OrderEngine.Of(_state).Reconcile(account), id);
                }
            });
            dispatcher.On<ProtoServerTimeReq>((connection, request, id) =>
                connection.Send(new ProtoServerTimeRes { TimeInMillis = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() }, id));
            dispatcher.On<ProtoSessionDataReq>((connection, request, id) =>
            {
                // Taken for the session of the account authorized on the connection; the protocol has no reply type
                // for it, so the request comes back with its id.
                if (RequireAccount(connection, id) == null)
                    return;
                Log.Line($"{connection}: session {request.CServerSessionId} of user {request.UserId}, {request.ApplicationType} {request.ApplicationVersion} from {request.MainSource}");
                connection.Send(new ProtoSessionDataReq(), id);
            });
            dispatcher.On<ProtoLightDealListReq>((connection, request, id) =>
            {
                var account = RequireAccount(connection, id);
                if (account != null)
                {
                    connection.Send(OrderEngine.Of(_state).LightDeals(account, request.FromTimestamp, request.ToTimestamp, request.MaxRows), id);
                }
            });
        }

        private void Authorize(Connection connection, ProtoTraderAuthTokenReq request, string id)
        {
            var owner = _state.Users.FirstOrDefault(user => user.Accounts.Any(a => a.Login == request.Login && a.Token == request.Token));
            if (owner == null || string.IsNullOrEmpty(request.Token))
            {
                connection.Send(new ProtoTraderAuthTokenErrorRes { ErrorCode = ProtoResultCode.Authentication_failed }, id);
                return;
            }
            connection.User = owner;
            connection.Account = owner.Accounts.First(a => a.Login == request.Login);
            Log.Line($"{connection}: trader {request.Login} authorized");
            connection.Send(new ProtoTraderAuthTokenRes(), id);
        }

        /// <summary>The account of a trading connection; when it is not authorized, answers with an error and gives null.</summary>
        public static TraderAccount RequireAccount(Connection connection, string id)
        {
            if (connection.Account == null)
            {
                connection.SendError(id, "NOT_AUTHORIZED", "Authorize the trader first");
            }
            return connection.Account;
        }

        public static ProtoTrader Trader(TraderAccount account)
        {
            return new ProtoTrader
            {
                TraderId = account.Id,
                Login = account.Login,
                BrokerName = account.BrokerName,
                DepositAssetId = DepositAssetId(account),
                Balance = account.Balance,
                BalanceVersion = account.BalanceVersion,
                LeverageInCents = account.Leverage * 100L,
                RegistrationTimestamp = account.RegistrationMs,
                IsPartner = account.IsPartner
            };
        }
    }
}
