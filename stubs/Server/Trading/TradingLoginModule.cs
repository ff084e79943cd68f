// Stand-in server (stubs/Server): the trading server's login. A trading connection authorizes with a trader
// account's token (from the hub's account list); then the app asks for the assets, the trader (its balance and
// leverage), the open positions and orders (reconcile), the server time and the closed deals.
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Protobuf.Server.Common;

namespace Server.Trading
{
    public sealed class TradingLoginModule : IServerModule
    {
        /// <summary>The assets the server knows: currencies an account may hold its deposit in, and the ones its symbols quote.</summary>
        public static readonly IReadOnlyList<ProtoAsset> Assets = new[]
        {
            Asset(1, "USD", true), Asset(2, "EUR", true), Asset(3, "GBP", true), Asset(4, "JPY", false),
            Asset(5, "CHF", false), Asset(6, "AUD", false), Asset(7, "CAD", false), Asset(8, "NZD", false)
        };

        private readonly ServerState _state;

        public TradingLoginModule(ServerState state)
        {
            _state = state;
        }

        public static long DepositAssetId(TraderAccount account) => Assets.First(asset => asset.Name == account.DepositCurrency).AssetId;

        public void Register(Dispatcher dispatcher)
        {
            dispatcher.On<ProtoTraderAuthTokenReq>(Authorize);
            dispatcher.On<ProtoAssetListReq>((connection, request, id) =>
            {
                var response = new ProtoAssetListRes();
                response.Asset.AddRange(Assets);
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
                if (RequireAccount(connection, id) != null)
                {
                    connection.Send(new ProtoReconcileRes(), id);
                }
            });
            dispatcher.On<ProtoServerTimeReq>((connection, request, id) =>
                connection.Send(new ProtoServerTimeRes { TimeInMillis = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() }, id));
            dispatcher.On<ProtoLightDealListReq>((connection, request, id) =>
            {
                if (RequireAccount(connection, id) != null)
                {
                    connection.Send(new ProtoLightDealListRes { HasMore = false }, id);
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
                RegistrationTimestamp = account.RegistrationMs
            };
        }

        private static ProtoAsset Asset(long id, string name, bool depositable)
        {
            return new ProtoAsset { AssetId = id, Name = name, DisplayName = name, Type = ProtoAssetType.Currency, Depositable = depositable, DepositAsset = depositable, Digits = 2 };
        }
    }
}
