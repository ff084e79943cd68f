// Stand-in server (stubs/Server/Trading): the order engine. A market order fills at the ask (buy) or the bid (sell)
// into a new position, or adds to or closes (part of) the position it names (on a netted account, the symbol's one
// position); limit, stop and stop-limit orders wait until a quote reaches their price, or their expiry; stop loss, take
// profit and trailing stops are checked on each quote; a close adds its P&L (in the deposit currency) to the balance.
// Every change goes to the account's trading connections as ProtoExecutionEvent (with the request's clientMsgId on the
// connection that asked), refusals with the error code the app reads. Deals and balance changes are also raised as
// events for the other modules.
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Protobuf.Server.Common;

namespace Server
{
    public sealed class OrderEngine
    {
        public const string BadVolume = "TRADING_BAD_VOLUME";
        public const string BadPrice = "TRADING_BAD_PRICE";
        public const string BadStops = "TRADING_BAD_STOPS";
        public const string BadExpiration = "TRADING_BAD_EXPIRATION_DATE";
        public const string InsufficientFunds = "INSUFFICIENT_FUNDS";
        public const string PositionNotFound = "POSITION_NOT_FOUND";
        public const string OrderNotFound = "ORDER_NOT_FOUND";
        public const string SymbolNotFound = "SYMBOL_NOT_FOUND";

        private readonly ServerState _state;
        private readonly Market _market;
        private long _lastId;

        public OrderEngine(ServerState state, Market market)
        {
            _state = state;
            _market = market;
            var accounts = state.Accounts.ToList();
            _lastId = accounts.SelectMany(a => a.Positions.Select(p => p.Id).Concat(a.Orders.Select(o => o.Id)).Concat(a.Deals.Select(d => Math.Max(d.Id, d.OrderId)))
                .Concat(a.BalanceChanges.Select(b => b.Id)).Concat(a.BonusChanges.Select(b => b.Id))).DefaultIfEmpty(100_000).Max();
            market.Quote += OnQuote;
        }

        /// <summary>Raised (holding the market's lock) for each deal: a fill that opened, added to or closed a position.</summary>
        public event Action<TraderAccount, TradeDeal> DealExecuted;

        /// <summary>Raised (holding the market's lock) for each deposit or withdrawal.</summary>
        public event Action<TraderAccount, BalanceChange> BalanceChanged;

        /// <summary>Raised (holding the market's lock) for each new order refused, or pending order that could not fill, with the price it met.</summary>
        public event Action<TraderAccount, TradeOrder, long, string> OrderRejected;

        /// <summary>The engine of the server, made with the market on first use.</summary>
        public static OrderEngine Of(ServerState state)
        {
            lock (state)
            {
                var engine = state.Get<OrderEngine>();
                if (engine == null)
                    state.Set(engine = new OrderEngine(state, Market.Of(state)));
                return engine;
            }
        }

        public void NewOrder(Connection connection, ProtoNewOrderReq request, string clientMsgId)
        {
            lock (_market.Sync)
            {
                var account = connection.Account;
                var symbol = MarketData.Symbol(request.SymbolId);
                var isBuy = request.TradeSide == ProtoTradeSide.Buy;
                var order = new TradeOrder
                {
                    Id = ++_lastId, SymbolId = request.SymbolId, Type = (int)request.OrderType, IsBuy = isBuy, Volume = request.Volume,
                    OpenMs = Now, UpdateMs = Now, Label = request.Label, Comment = request.Comment, Channel = request.Channel,
                    LimitPrice = request.ShouldSerializeLimitPrice() ? request.LimitPrice : null,
                    StopPrice = request.ShouldSerializeStopPrice() ? request.StopPrice : null,
                    SlippageInPoints = request.ShouldSerializeSlippageInPoints() ? request.SlippageInPoints : null,
                    ExpirationMs = request.ShouldSerializeExpirationTimestamp() ? request.ExpirationTimestamp : null,
                    PositionId = request.ShouldSerializePositionId() ? request.PositionId : null,
                    StopLoss = request.ShouldSerializeStopLoss() ? request.StopLoss : null,
                    TakeProfit = request.ShouldSerializeTakeProfit() ? request.TakeProfit : null,
                    RelativeStopLoss = request.ShouldSerializeRelativeStopLoss() ? request.RelativeStopLoss : null,
                    RelativeTakeProfit = request.ShouldSerializeRelativeTakeProfit() ? request.RelativeTakeProfit : null,
                    TrailingStopLoss = request.TrailingStopLoss, GuaranteedStopLoss = request.GuaranteedStopLoss,
                    StopTriggerMethod = request.ShouldSerializeStopTriggerMethod() ? (int)request.StopTriggerMethod : null,
                    StopLossTriggerMethod = request.ShouldSerializeStopLossTriggerMethod() ? (int)request.StopLossTriggerMethod : null
                };
                var error = symbol == null ? SymbolNotFound : CheckVolume(symbol, request.Volume);
                if (error == null && request.OrderType != ProtoOrderType.Market)
                    error = CheckPendingOrder(order);
                if (error != null)
                {
                    Reject(connection, clientMsgId, order, error);
                    OrderRejected?.Invoke(account, order, 0, error);
                    return;
                }
                if (request.OrderType != ProtoOrderType.Market)
                {
                    account.Orders.Add(order);
                    _state.Save();
                    Send(account, connection, clientMsgId, Event(ProtoExecutionType.OrderAccepted, order, ProtoOrderStatus.Accepted));
                    return;
                }
                Send(account, connection, clientMsgId, Event(ProtoExecutionType.OrderAccepted, order, ProtoOrderStatus.Accepted));
                var (bid, ask) = _market.GetQuote(symbol.Id);
                error = Fill(account, order, isBuy ? ask : bid, connection, clientMsgId);
                if (error != null)
                {
                    Reject(connection, clientMsgId, order, error);
                    OrderRejected?.Invoke(account, order, isBuy ? ask : bid, error);
                }
            }
        }

        public void ClosePosition(Connection connection, ProtoClosePositionReq request, string clientMsgId)
        {
            lock (_market.Sync)
            {
                var account = connection.Account;
                var position = account.Positions.FirstOrDefault(p => p.Id == request.PositionId);
                if (position == null)
                {
                    Reject(connection, clientMsgId, null, PositionNotFound);
                    return;
                }
                var order = new TradeOrder
                {
                    Id = ++_lastId, SymbolId = position.SymbolId, Type = (int)ProtoOrderType.Market, IsBuy = !position.IsBuy,
                    Volume = request.Volume, OpenMs = Now, UpdateMs = Now, PositionId = position.Id
                };
                if (request.Volume <= 0 || request.Volume > position.Volume)
                {
                    Reject(connection, clientMsgId, order, BadVolume);
                    return;
                }
                Send(account, connection, clientMsgId, Event(ProtoExecutionType.OrderAccepted, order, ProtoOrderStatus.Accepted));
                var (bid, ask) = _market.GetQuote(position.SymbolId);
                Close(account, position, order, request.Volume, position.IsBuy ? bid : ask, connection, clientMsgId, null);
            }
        }

        public void AmendPositionProtection(Connection connection, ProtoAmendPositionSLTPReq request, string clientMsgId)
        {
            lock (_market.Sync)
            {
                var account = connection.Account;
                var position = account.Positions.FirstOrDefault(p => p.Id == request.PositionId);
                if (position == null)
                {
                    Reject(connection, clientMsgId, null, PositionNotFound);
                    return;
                }
                var stopLoss = request.ShouldSerializeStopLoss() ? request.StopLoss : (long?)null;
                var takeProfit = request.ShouldSerializeTakeProfit() ? request.TakeProfit : (long?)null;
                var (bid, ask) = _market.GetQuote(position.SymbolId);
                var closePrice = position.IsBuy ? bid : ask;
                if (!ProtectionIsValid(position.IsBuy, closePrice, stopLoss, takeProfit))
                {
                    Reject(connection, clientMsgId, null, BadStops);
                    return;
                }
                position.StopLoss = stopLoss;
                position.TakeProfit = takeProfit;
                position.TrailingStopLoss = stopLoss.HasValue && request.TrailingStopLoss;
                position.TrailingDistance = stopLoss.HasValue ? Math.Abs(closePrice - stopLoss.Value) : 0;
                position.GuaranteedStopLoss = stopLoss.HasValue && request.GuaranteedStopLoss;
                position.StopLossTriggerMethod = stopLoss.HasValue && request.ShouldSerializeStopLossTriggerMethod() ? (int)request.StopLossTriggerMethod : null;
                position.UpdateMs = Now;
                _state.Save();
                Send(account, connection, clientMsgId, new ProtoExecutionEvent { ExecutionType = ProtoExecutionType.OrderReplaced, Position = ToProto(account, position) });
            }
        }

        public void AmendOrder(Connection connection, ProtoAmendOrderReq request, string clientMsgId)
        {
            lock (_market.Sync)
            {
                var account = connection.Account;
                var order = account.Orders.FirstOrDefault(o => o.Id == request.OrderId);
                if (order == null)
                {
                    Reject(connection, clientMsgId, null, OrderNotFound);
                    return;
                }
                var changed = new TradeOrder
                {
                    Id = order.Id, SymbolId = order.SymbolId, Type = order.Type, IsBuy = order.IsBuy, OpenMs = order.OpenMs, UpdateMs = Now,
                    PositionId = order.PositionId, Label = order.Label, Comment = order.Comment, Channel = order.Channel,
                    Volume = request.ShouldSerializeVolume() ? request.Volume : order.Volume,
                    LimitPrice = request.ShouldSerializeLimitPrice() ? request.LimitPrice : order.LimitPrice,
                    StopPrice = request.ShouldSerializeStopPrice() ? request.StopPrice : order.StopPrice,
                    SlippageInPoints = request.ShouldSerializeSlippageInPoints() ? request.SlippageInPoints : order.SlippageInPoints,
                    ExpirationMs = request.ShouldSerializeExpirationTimestamp() ? request.ExpirationTimestamp : order.ExpirationMs,
                    StopLoss = request.ShouldSerializeStopLoss() ? request.StopLoss : null,
                    TakeProfit = request.ShouldSerializeTakeProfit() ? request.TakeProfit : null,
                    RelativeStopLoss = request.ShouldSerializeRelativeStopLoss() ? request.RelativeStopLoss : null,
                    RelativeTakeProfit = request.ShouldSerializeRelativeTakeProfit() ? request.RelativeTakeProfit : null,
                    TrailingStopLoss = request.TrailingStopLoss, GuaranteedStopLoss = request.GuaranteedStopLoss,
                    StopTriggerMethod = request.ShouldSerializeStopTriggerMethod() ? (int)request.StopTriggerMethod : order.StopTriggerMethod,
                    StopLossTriggerMethod = request.ShouldSerializeStopLossTriggerMethod() ? (int)request.StopLossTriggerMethod : null
                };
                var error = CheckVolume(MarketData.Symbol(order.SymbolId), changed.Volume) ?? CheckPendingOrder(changed);
                if (error != null)
                {
                    Reject(connection, clientMsgId, order, error);
                    return;
                }
                account.Orders[account.Orders.IndexOf(order)] = changed;
                _state.Save();
                Send(account, connection, clientMsgId, Event(ProtoExecutionType.OrderReplaced, changed, ProtoOrderStatus.Accepted));
            }
        }

        public void CancelOrder(Connection connection, ProtoCancelOrderReq request, string clientMsgId)
        {
            lock (_market.Sync)
            {
                var account = connection.Account;
                var order = account.Orders.FirstOrDefault(o => o.Id == request.OrderId);
                if (order == null)
                {
                    Reject(connection, clientMsgId, null, OrderNotFound);
                    return;
                }
                account.Orders.Remove(order);
                order.UpdateMs = Now;
                _state.Save();
                Send(account, connection, clientMsgId, Event(ProtoExecutionType.OrderCancelled, order, ProtoOrderStatus.Cancelled));
            }
        }

        /// <summary>A deposit (amount above zero) or withdrawal, kept as a balance change.</summary>
        public BalanceChange ChangeBalance(TraderAccount account, long amount, string note)
        {
            lock (_market.Sync)
            {
                account.Balance += amount;
                account.BalanceVersion++;
                var change = new BalanceChange { Id = ++_lastId, Delta = amount, BalanceAfter = account.Balance, TimeMs = Now, Note = note };
                account.BalanceChanges.Add(change);
                _state.Save();
                SendBalance(account);
                BalanceChanged?.Invoke(account, change);
                return change;
            }
        }

        public ProtoReconcileRes Reconcile(TraderAccount account)
        {
            lock (_market.Sync)
            {
                var reconcile = new ProtoReconcileRes();
                reconcile.Position.AddRange(account.Positions.Select(position => ToProto(account, position)));
                reconcile.Order.AddRange(account.Orders.Select(order => ToProto(order, ProtoOrderStatus.Accepted)));
                return reconcile;
            }
        }

        /// <summary>Deals that closed (part of) a position, executed in [from, to], newest first, at most maxRows.</summary>
        public ProtoLightDealListRes LightDeals(TraderAccount account, long fromMs, long toMs, int maxRows)
        {
            lock (_market.Sync)
            {
                var deals = account.Deals.Where(d => d.IsClosing && d.ExecutionMs >= fromMs && d.ExecutionMs <= toMs).OrderByDescending(d => d.ExecutionMs).ToList();
                var rows = maxRows > 0 ? maxRows : deals.Count;
                var result = new ProtoLightDealListRes { HasMore = deals.Count > rows };
                result.Deal.AddRange(deals.Take(rows).Select(d => new ProtoLightClosingDeal { DealId = d.Id, ExecutionTimestamp = d.ExecutionMs, Deal = ToProto(d) }));
                return result;
            }
        }

        /// <summary>Margin in cents that a volume needs at a price (server quote form).</summary>
        public long Margin(TraderAccount account, MarketSymbol symbol, long volume, long price)
        {
            var leverage = Math.Max(1, Math.Min(account.Leverage, symbol.MaxLeverage));
            var notional = volume / 100m * price / 100000m;
            return (long)Math.Round(_market.Convert(notional, symbol.QuoteAssetId, DepositAssetId(account)) * 100m / leverage);
        }

        /// <summary>Profit in cents of closing a volume of a position at a price.</summary>
        public long Profit(TraderAccount account, TradePosition position, long volume, long price)
        {
            var symbol = MarketData.Symbol(position.SymbolId);
            var difference = (price - position.Price) * (position.IsBuy ? 1 : -1);
            var inQuote = volume / 100m * difference / 100000m;
            return (long)Math.Round(_market.Convert(inQuote, symbol.QuoteAssetId, DepositAssetId(account)) * 100m);
        }

        /// <summary>What one unit of the symbol's base asset is worth in USD now (EUR and GBP at EURUSD's and GBPUSD's price).</summary>
        private double BaseToUsd(MarketSymbol symbol) => (double)_market.Convert(1m, symbol.BaseAssetId, MarketData.Usd);

        public static long DepositAssetId(TraderAccount account) => MarketData.Asset(account.DepositCurrency)?.Id ?? MarketData.Usd;

        public ProtoPosition ToProto(TraderAccount account, TradePosition position, bool closed = false)
        {
            var proto = new ProtoPosition
            {
                PositionId = position.Id, SymbolId = position.SymbolId, TradeSide = position.IsBuy ? ProtoTradeSide.Buy : ProtoTradeSide.Sell,
                Volume = position.Volume, Price = position.Price, PositionStatus = closed ? ProtoPositionStatus.Closed : ProtoPositionStatus.Open,
                Swap = position.Swap, Commission = position.Commission, OpenTimestamp = position.OpenMs, UtcLastUpdateTimestamp = position.UpdateMs,
                TrailingStopLoss = position.TrailingStopLoss, GuaranteedStopLoss = position.GuaranteedStopLoss,
                UsedMargin = closed ? 0 : Margin(account, MarketData.Symbol(position.SymbolId), position.Volume, position.Price)
            };
            if (position.StopLoss.HasValue)
                proto.StopLoss = position.StopLoss.Value;
            if (position.StopLossTriggerMethod.HasValue)
                proto.StopLossTriggerMethod = (ProtoOrderTriggerMethod)position.StopLossTriggerMethod.Value;
            if (position.TakeProfit.HasValue)
                proto.TakeProfit = position.TakeProfit.Value;
            if (position.Label != null)
                proto.Label = position.Label;
            if (position.Comment != null)
                proto.Comment = position.Comment;
            if (position.Channel != null)
                proto.Channel = position.Channel;
            return proto;
        }

        public static ProtoOrder ToProto(TradeOrder order, ProtoOrderStatus status)
        {
            var proto = new ProtoOrder
            {
                OrderId = order.Id, SymbolId = order.SymbolId, OrderType = (ProtoOrderType)order.Type, OrderStatus = status,
                TradeSide = order.IsBuy ? ProtoTradeSide.Buy : ProtoTradeSide.Sell, Volume = order.Volume, OpenTimestamp = order.OpenMs,
                UtcLastUpdateTimestamp = order.UpdateMs, TrailingStopLoss = order.TrailingStopLoss, GuaranteedStopLoss = order.GuaranteedStopLoss
            };
            if (order.LimitPrice.HasValue) proto.LimitPrice = order.LimitPrice.Value;
            if (order.StopPrice.HasValue) proto.StopPrice = order.StopPrice.Value;
            if (order.StopTriggerMethod.HasValue) proto.StopTriggerMethod = (ProtoOrderTriggerMethod)order.StopTriggerMethod.Value;
            if (order.StopLossTriggerMethod.HasValue) proto.StopLossTriggerMethod = (ProtoOrderTriggerMethod)order.StopLossTriggerMethod.Value;
            if (order.SlippageInPoints.HasValue) proto.SlippageInPoints = order.SlippageInPoints.Value;
            if (order.ExpirationMs.HasValue) proto.ExpirationTimestamp = order.ExpirationMs.Value;
            if (order.PositionId.HasValue) proto.PositionId = order.PositionId.Value;
            if (order.StopLoss.HasValue) proto.StopLoss = order.StopLoss.Value;
            if (order.TakeProfit.HasValue) proto.TakeProfit = order.TakeProfit.Value;
            if (order.RelativeStopLoss.HasValue) proto.RelativeStopLoss = order.RelativeStopLoss.Value;
            if (order.RelativeTakeProfit.HasValue) proto.RelativeTakeProfit = order.RelativeTakeProfit.Value;
            if (order.Label != null) proto.Label = order.Label;
            if (order.Comment != null) proto.Comment = order.Comment;
            if (order.Channel != null) proto.Channel = order.Channel;
            return proto;
        }

        public static ProtoDeal ToProto(TradeDeal deal)
        {
            var proto = new ProtoDeal
            {
                DealId = deal.Id, OrderId = deal.OrderId, PositionId = deal.PositionId, SymbolId = deal.SymbolId,
                TradeSide = deal.IsBuy ? ProtoTradeSide.Buy : ProtoTradeSide.Sell, Volume = deal.Volume, FilledVolume = deal.Volume,
                CreateTimestamp = deal.ExecutionMs, ExecutionTimestamp = deal.ExecutionMs, ExecutionPrice = deal.ExecutionPrice,
                DealStatus = ProtoDealStatus.Filled, Commission = deal.Commission, BaseToUsdConversionRate = deal.BaseToUsdConversionRate,
                MarginRate = deal.MarginRate, UtcLastUpdateTimestamp = deal.ExecutionMs, PriceSnapshotId = deal.Id
            };
            if (deal.Label != null) proto.Label = deal.Label;
            if (deal.Comment != null) proto.Comment = deal.Comment;
            if (deal.Channel != null) proto.Channel = deal.Channel;
            if (deal.IsClosing)
            {
                proto.ClosePositionDetail = new ProtoClosePositionDetail
                {
                    EntryPrice = deal.EntryPrice, GrossProfit = deal.GrossProfit, ClosedVolume = deal.ClosedVolume, Balance = deal.BalanceAfter,
                    QuoteToDepositConversionRate = deal.QuoteToDepositConversionRate, PositionOpenTimestamp = deal.PositionOpenMs
                };
            }
            return proto;
        }

        /// <summary>Whether a stop loss and take profit are on the losing and winning side of the price a position
        /// closes at (the bid for a buy, the ask for a sell).</summary>
        public static bool ProtectionIsValid(bool isBuy, long closePrice, long? stopLoss, long? takeProfit)
        {
            if (stopLoss.HasValue && (isBuy ? stopLoss.Value >= closePrice : stopLoss.Value <= closePrice))
                return false;
            return !takeProfit.HasValue || (isBuy ? takeProfit.Value > closePrice : takeProfit.Value < closePrice);
        }

        /// <summary>Whether a pending order's price is reached: a buy limit at or below the ask, a sell limit at or
        /// above the bid, a buy stop at or above the ask, a sell stop at or below the bid (the other side of the quote for
        /// an opposite-side trigger method).</summary>
        public static bool IsTriggered(TradeOrder order, long bid, long ask)
        {
            if (order.Type == (int)ProtoOrderType.Limit)
                return order.IsBuy ? ask <= order.LimitPrice : bid >= order.LimitPrice;
            var quote = TriggerQuote(order.IsBuy, order.StopTriggerMethod, bid, ask);
            return order.IsBuy ? quote >= order.StopPrice : quote <= order.StopPrice;
        }

        /// <summary>The side of the quote a stop watches: the one it trades at (the ask for a buy), the other one for the
        /// opposite-side trigger methods (a double method is taken as its single one).</summary>
        private static long TriggerQuote(bool buys, int? method, long bid, long ask) =>
            buys != (method == (int)ProtoOrderTriggerMethod.OppositeTrade || method == (int)ProtoOrderTriggerMethod.DoubleOppositeTrade) ? ask : bid;

        /// <summary>Which protection a quote hits on a position: "SL", "TP" or null.</summary>
        public static string HitProtection(TradePosition position, long bid, long ask)
        {
            var price = position.IsBuy ? bid : ask;
            var stopQuote = TriggerQuote(!position.IsBuy, position.StopLossTriggerMethod, bid, ask);
            if (position.StopLoss.HasValue && (position.IsBuy ? stopQuote <= position.StopLoss : stopQuote >= position.StopLoss))
                return "SL";
            if (position.TakeProfit.HasValue && (position.IsBuy ? price >= position.TakeProfit : price <= position.TakeProfit))
                return "TP";
            return null;
        }

        private static long Now => Market.ToMilliseconds(DateTime.UtcNow);

        private static string CheckVolume(MarketSymbol symbol, long volume)
        {
            var step = Math.Max(1, symbol.StepVolume);
            return volume < symbol.MinVolume || volume > symbol.MaxVolume || volume % step != 0 ? BadVolume : null;
        }

        private static string CheckPendingOrder(TradeOrder order)
        {
            switch ((ProtoOrderType)order.Type)
            {
                case ProtoOrderType.Limit when order.LimitPrice > 0:
                case ProtoOrderType.Stop when order.StopPrice > 0:
                case ProtoOrderType.StopLimit when order.StopPrice > 0:
                    return order.ExpirationMs.HasValue && order.ExpirationMs <= Now ? BadExpiration : null;
                default:
                    return BadPrice;
            }
        }

        /// <summary>Fills an order at a price: into the position it names (closing or adding to it) or a new one; on a
        /// netted account into the symbol's one position (adding to it, or reducing, closing or reversing it).
        /// Returns the error code when it can't.</summary>
        private string Fill(TraderAccount account, TradeOrder order, long price, Connection connection, string clientMsgId)
        {
            var symbol = MarketData.Symbol(order.SymbolId);
            var volume = order.Volume;
            var position = order.PositionId.HasValue ? account.Positions.FirstOrDefault(p => p.Id == order.PositionId)
                : account.Netted ? account.Positions.FirstOrDefault(p => p.SymbolId == order.SymbolId) : null;
            if (position == null && order.PositionId.HasValue)
                return PositionNotFound;
            if (position != null && position.IsBuy != order.IsBuy)
            {
                if (volume > position.Volume && order.PositionId.HasValue)
                    return BadVolume;
                var closing = Math.Min(volume, position.Volume);
                Close(account, position, order, closing, price, connection, clientMsgId, null);
                volume -= closing;
                if (volume == 0)
                    return null;
                // What is left of the order opens the reversed position.
                position = null;
            }
            if (Margin(account, symbol, volume, price) > FreeMargin(account))
                return InsufficientFunds;

            if (position == null)
            {
                position = new TradePosition
                {
                    Id = ++_lastId, SymbolId = order.SymbolId, IsBuy = order.IsBuy, Volume = volume, Price = price, OpenMs = Now,
                    Label = order.Label, Comment = order.Comment, Channel = order.Channel
                };
                var closePrice = order.IsBuy ? _market.GetQuote(symbol.Id).Bid : _market.GetQuote(symbol.Id).Ask;
                var direction = order.IsBuy ? 1 : -1;
                position.StopLoss = order.StopLoss ?? (order.RelativeStopLoss.HasValue ? symbol.Round(price - direction * order.RelativeStopLoss.Value) : null);
                position.TakeProfit = order.TakeProfit ?? (order.RelativeTakeProfit.HasValue ? symbol.Round(price + direction * order.RelativeTakeProfit.Value) : null);
                if (!ProtectionIsValid(order.IsBuy, closePrice, position.StopLoss, position.TakeProfit))
                    return BadStops;
                position.TrailingStopLoss = position.StopLoss.HasValue && order.TrailingStopLoss;
                position.TrailingDistance = position.StopLoss.HasValue ? Math.Abs(closePrice - position.StopLoss.Value) : 0;
                position.GuaranteedStopLoss = position.StopLoss.HasValue && order.GuaranteedStopLoss;
                position.StopLossTriggerMethod = position.StopLoss.HasValue ? order.StopLossTriggerMethod : null;
                account.Positions.Add(position);
            }
            else
            {
                position.Price = symbol.Round((position.Price * position.Volume + price * volume) / (position.Volume + volume));
                position.Volume += volume;
            }
            position.UpdateMs = Now;
            var deal = new TradeDeal
            {
                Id = ++_lastId, OrderId = order.Id, PositionId = position.Id, SymbolId = order.SymbolId, IsBuy = order.IsBuy, Volume = volume,
                ExecutionMs = Now, ExecutionPrice = price, MarginRate = price / 100000.0, Label = order.Label, Comment = order.Comment, Channel = order.Channel,
                BaseToUsdConversionRate = BaseToUsd(symbol)
            };
            account.Deals.Add(deal);
            _state.Save();
            var filled = Event(ProtoExecutionType.OrderFilled, order, ProtoOrderStatus.Filled);
            filled.Order.ExecutionPrice = price;
            filled.Order.ExecutedVolume = volume;
            filled.Order.PositionId = position.Id;
            filled.Position = ToProto(account, position);
            filled.Deal = ToProto(deal);
            Send(account, connection, clientMsgId, filled);
            DealExecuted?.Invoke(account, deal);
            return null;
        }

        /// <summary>Closes a volume of a position at a price; the P&L goes to the balance.</summary>
        private void Close(TraderAccount account, TradePosition position, TradeOrder order, long volume, long price, Connection connection,
            string clientMsgId, Action<ProtoOrder> describeOrder)
        {
            var profit = Profit(account, position, volume, price);
            var symbol = MarketData.Symbol(position.SymbolId);
            account.Balance += profit;
            account.BalanceVersion++;
            position.Volume -= volume;
            position.UpdateMs = Now;
            var closed = position.Volume == 0;
            if (closed)
                account.Positions.Remove(position);
            var deal = new TradeDeal
            {
                Id = ++_lastId, OrderId = order.Id, PositionId = position.Id, SymbolId = position.SymbolId, IsBuy = !position.IsBuy, Volume = volume,
                ExecutionMs = Now, ExecutionPrice = price, IsClosing = true, EntryPrice = position.Price, GrossProfit = profit, ClosedVolume = volume,
                BalanceAfter = account.Balance, PositionOpenMs = position.OpenMs, MarginRate = price / 100000.0,
                QuoteToDepositConversionRate = (double)_market.Convert(1m, symbol.QuoteAssetId, DepositAssetId(account)), BaseToUsdConversionRate = BaseToUsd(symbol),
                Label = position.Label, Comment = position.Comment, Channel = position.Channel
            };
            account.Deals.Add(deal);
            _state.Save();
            var filled = Event(ProtoExecutionType.OrderFilled, order, ProtoOrderStatus.Filled);
            filled.Order.ExecutionPrice = price;
            filled.Order.ExecutedVolume = volume;
            filled.Order.PositionId = position.Id;
            describeOrder?.Invoke(filled.Order);
            filled.Position = ToProto(account, position, closed);
            filled.Deal = ToProto(deal);
            Send(account, connection, clientMsgId, filled);
            SendBalance(account);
            DealExecuted?.Invoke(account, deal);
        }

        private long FreeMargin(TraderAccount account)
        {
            long equity = account.Balance, used = 0;
            foreach (var position in account.Positions)
            {
                var (bid, ask) = _market.GetQuote(position.SymbolId);
                equity += Profit(account, position, position.Volume, position.IsBuy ? bid : ask);
                used += Margin(account, MarketData.Symbol(position.SymbolId), position.Volume, position.Price);
            }
            return equity - used;
        }

        private void OnQuote(MarketSymbol symbol, long bid, long ask)
        {
            foreach (var account in _state.Accounts.ToList())
            {
                foreach (var order in account.Orders.Where(o => o.SymbolId == symbol.Id).ToList())
                    CheckOrder(account, symbol, order, bid, ask);
                foreach (var position in account.Positions.Where(p => p.SymbolId == symbol.Id).ToList())
                    CheckPosition(account, position, bid, ask);
            }
        }

        private void CheckOrder(TraderAccount account, MarketSymbol symbol, TradeOrder order, long bid, long ask)
        {
            if (order.ExpirationMs.HasValue && order.ExpirationMs <= Now)
            {
                account.Orders.Remove(order);
                _state.Save();
                Send(account, null, null, Event(ProtoExecutionType.OrderExpired, order, ProtoOrderStatus.Expired));
                return;
            }
            if (!IsTriggered(order, bid, ask))
                return;
            var price = order.IsBuy ? ask : bid;
            if (order.Type == (int)ProtoOrderType.StopLimit)
            {
                // Past the stop, a stop-limit fills only within its slippage of the stop price; otherwise it waits as a
                // limit order at the far end of that range.
                var range = (order.SlippageInPoints ?? 0) * symbol.Point;
                if (Math.Abs(price - order.StopPrice.Value) > range)
                {
                    order.Type = (int)ProtoOrderType.Limit;
                    order.LimitPrice = order.StopPrice + (order.IsBuy ? range : -range);
                    order.UpdateMs = Now;
                    _state.Save();
                    Send(account, null, null, Event(ProtoExecutionType.OrderReplaced, order, ProtoOrderStatus.Accepted));
                    return;
                }
            }
            account.Orders.Remove(order);
            var error = Fill(account, order, price, null, null);
            if (error != null)
            {
                _state.Save();
                Send(account, null, null, new ProtoExecutionEvent
                {
                    ExecutionType = ProtoExecutionType.OrderRejected, ErrorCode = error, Order = ToProto(order, ProtoOrderStatus.Rejected)
                });
                OrderRejected?.Invoke(account, order, price, error);
            }
        }

        private void CheckPosition(TraderAccount account, TradePosition position, long bid, long ask)
        {
            var price = position.IsBuy ? bid : ask;
            if (position.TrailingStopLoss && position.StopLoss.HasValue)
            {
                var trailed = position.IsBuy ? price - position.TrailingDistance : price + position.TrailingDistance;
                if (position.IsBuy ? trailed > position.StopLoss : trailed < position.StopLoss)
                {
                    position.StopLoss = trailed;
                    position.UpdateMs = Now;
                    _state.Save();
                    Send(account, null, null, new ProtoExecutionEvent { ExecutionType = ProtoExecutionType.OrderReplaced, Position = ToProto(account, position) });
                }
            }
            var hit = HitProtection(position, bid, ask);
            if (hit == null)
                return;
            var protection = hit == "SL" ? position.StopLoss.Value : position.TakeProfit.Value;
            // A guaranteed stop loss closes at its own price whatever the gap.
            var closePrice = hit == "SL" && position.GuaranteedStopLoss ? protection : price;
            var order = new TradeOrder
            {
                Id = ++_lastId, SymbolId = position.SymbolId, Type = (int)ProtoOrderType.StopLossTakeProfit, IsBuy = !position.IsBuy,
                Volume = position.Volume, OpenMs = Now, UpdateMs = Now, PositionId = position.Id
            };
            Close(account, position, order, position.Volume, closePrice, null, null, proto =>
            {
                if (hit == "SL")
                    proto.StopPrice = protection;
                else
                    proto.LimitPrice = protection;
            });
        }

        private static ProtoExecutionEvent Event(ProtoExecutionType type, TradeOrder order, ProtoOrderStatus status)
        {
            return new ProtoExecutionEvent { ExecutionType = type, Order = ToProto(order, status) };
        }

        private static void Reject(Connection connection, string clientMsgId, TradeOrder order, string errorCode)
        {
            var rejected = new ProtoExecutionEvent { ExecutionType = ProtoExecutionType.OrderRejected, ErrorCode = errorCode };
            if (order != null)
                rejected.Order = ToProto(order, ProtoOrderStatus.Rejected);
            connection.Send(rejected, clientMsgId);
        }

        private void SendBalance(TraderAccount account)
        {
            var balance = new ProtoBalanceChangedEvent { Balance = account.Balance, BalanceVersion = account.BalanceVersion };
            foreach (var connection in TradingConnections(account))
                connection.Send(balance);
        }

        /// <summary>To every trading connection of the account; the one that asked gets the request's clientMsgId.</summary>
        private void Send(TraderAccount account, Connection asking, string clientMsgId, ProtoExecutionEvent executionEvent)
        {
            foreach (var connection in TradingConnections(account))
                connection.Send(executionEvent, connection == asking ? clientMsgId : null);
        }

        private IEnumerable<Connection> TradingConnections(TraderAccount account) =>
            _state.Connections.Where(connection => connection.Kind == ConnectionKind.Trading && connection.Account?.Id == account.Id);
    }
}
