// Stand-in server (stubs/Server/Trading): the trading requests of the trading socket: new order, close position,
// amend position SL/TP, amend order, cancel order (through the order engine), and the account's history: deal
// offsets, deal by id, position details, bonus history, and the demo deposit.
using System.Linq;
using Core.Protobuf.Server.Common;

namespace Server
{
    public sealed class TradingModule : IServerModule
    {
        private readonly ServerState _state;

        public TradingModule(ServerState state)
        {
            _state = state;
            // Made at start, so that other modules find it in the state (state.Get<OrderEngine>()).
            OrderEngine.Of(state);
        }

        private OrderEngine Engine => OrderEngine.Of(_state);

        public void Register(Dispatcher dispatcher)
        {
            dispatcher.On<ProtoNewOrderReq>(Authorized<ProtoNewOrderReq>((connection, request, id) => Engine.NewOrder(connection, request, id)));
            dispatcher.On<ProtoClosePositionReq>(Authorized<ProtoClosePositionReq>((connection, request, id) => Engine.ClosePosition(connection, request, id)));
            dispatcher.On<ProtoAmendPositionSLTPReq>(Authorized<ProtoAmendPositionSLTPReq>((connection, request, id) => Engine.AmendPositionProtection(connection, request, id)));
            dispatcher.On<ProtoAmendOrderReq>(Authorized<ProtoAmendOrderReq>((connection, request, id) => Engine.AmendOrder(connection, request, id)));
            dispatcher.On<ProtoCancelOrderReq>(Authorized<ProtoCancelOrderReq>((connection, request, id) => Engine.CancelOrder(connection, request, id)));
            dispatcher.On<ProtoDealOffsetListReq>(Authorized<ProtoDealOffsetListReq>((connection, request, id) =>
            {
                var deal = connection.Account.Deals.FirstOrDefault(d => d.Id == request.DealId);
                var response = new ProtoDealOffsetListRes();
                if (deal != null)
                {
                    // A closing deal offsets the deals that opened its position; an opening deal is offset by those
                    // that closed it.
                    var others = connection.Account.Deals.Where(d => d.PositionId == deal.PositionId && d.IsClosing != deal.IsClosing)
                        .Select(d => new ProtoDealOffset { DealId = d.Id, Volume = d.Volume, ExecutionTimestamp = d.ExecutionMs, ExecutionPrice = d.ExecutionPrice / 100000.0 });
                    (deal.IsClosing ? response.Offsetting : response.OffsetBy).AddRange(others);
                }
                connection.Send(response, id);
            }));
            dispatcher.On<ProtoTraderGetDealReq>(Authorized<ProtoTraderGetDealReq>((connection, request, id) =>
            {
                var deal = connection.Account.Deals.FirstOrDefault(d => d.Id == request.DealId);
                connection.Send(new ProtoTraderGetDealRes { Deal = deal == null ? null : OrderEngine.ToProto(deal) }, id);
            }));
            dispatcher.On<ProtoPositionDetailsReq>(Authorized<ProtoPositionDetailsReq>((connection, request, id) =>
            {
                var response = new ProtoPositionDetailsRes { PositionId = request.PositionId };
                response.Deal.AddRange(connection.Account.Deals.Where(d => d.PositionId == request.PositionId).OrderBy(d => d.ExecutionMs).Select(OrderEngine.ToProto));
                connection.Send(response, id);
            }));
            dispatcher.On<ProtoBonusHistoryListReq>(Authorized<ProtoBonusHistoryListReq>((connection, request, id) =>
            {
                var response = new ProtoBonusHistoryListRes();
                response.BonusDepositWithdraw.AddRange(connection.Account.BonusChanges
                    .Where(b => b.TimeMs >= request.FromTimestamp && b.TimeMs <= request.ToTimestamp)
                    .Select(b => new ProtoBonusDepositWithdraw
                    {
                        BonusHistoryId = b.Id, OperationType = ProtoChangeBonusType.ChangeBonusBalance, ManagerDelta = b.Delta,
                        ExternalNote = b.Note, ChangeBonusTimestamp = b.TimeMs
                    }));
                connection.Send(response, id);
            }));
            dispatcher.On<ProtoChangeBalanceByTraderReq>(Authorized<ProtoChangeBalanceByTraderReq>((connection, request, id) =>
            {
                // Only demo accounts take money from nowhere; a withdrawal (the type DepositWithdral, its amount
                // positive as a deposit's) can't take more than the balance.
                var amount = request.Type == ProtoChangeBalanceType.DepositWithdral ? -request.Amount : request.Amount;
                if (connection.Account.Live || amount == 0 || connection.Account.Balance + amount < 0)
                {
                    connection.SendError(id, connection.Account.Live ? "ACCESS_DENIED" : "TRADING_BAD_AMOUNT");
                    return;
                }
                Engine.ChangeBalance(connection.Account, amount, request.ExternalNote ?? (amount > 0 ? "Deposit" : "Withdrawal"));
                connection.Send(new ProtoChangeBalanceByTraderRes(), id);
            }));
        }

        /// <summary>Refuses the request on a connection that no trader account is authorized on.</summary>
        private static System.Action<Connection, T, string> Authorized<T>(System.Action<Connection, T, string> handler) => (connection, request, id) =>
        {
            if (connection.Account == null)
                connection.SendError(id, "CH_ACCESS_DENIED", "No trader account is authorized on this connection");
            else
                handler(connection, request, id);
        };
    }
}
