/*
 * Builds trade commands: each public method turns domain parameters (orders, positions, sizes,
 * stop-loss and take-profit settings) into the matching server request and wraps it in a command
 * object with the symbol name and a shared context. Market and pending new orders share
 * NewOrderRequest, which fills side, volume, optional stake, expiry and protection; cancel, amend,
 * close and modify build their own requests. The context is made once in the constructor and given
 * to every command, while the channel provider is asked again for each new order or close.
 */
using System;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Time;
using Mobile.Connection.Translators;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Connection;
using Mobile.Domain.Protection;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Create;
using Mobile.Domain.Trading.Delete;
using Mobile.Domain.Trading.Modify;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.Trading.Parameters;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.Protection;
using Mobile.Infrastructure.Server.Trading.Commands;

namespace Mobile.Infrastructure.Server.Trading
{
    /// <summary>
    /// Makes the trade commands, each with the server request of its parameters: prices in the server's quote
    /// form, volumes and stakes in cents, relative protection as a price distance, slippage in points.
    /// </summary>
    public sealed class TradeCommandFactory : ITradeCommandFactory
    {
        /// <summary>
        /// Bundles the communicator and both error translators; one instance is shared by every
        /// command this factory makes.
        /// </summary>
        private readonly TradeCommandContext _context;
        private readonly IChannelProvider _channelProvider;

        public TradeCommandFactory(IServerCommunicator serverCommunicator, IServerErrorTranslator serverErrorTranslator,
            IProtoExecutionEventErrorExtractor executionEventErrorExtractor, IChannelProvider channelProvider)
        {
            // The context is built here rather than injected, so all commands from one factory use
            // the same communicator and error handling.
            _context = new TradeCommandContext(serverCommunicator, serverErrorTranslator, executionEventErrorExtractor);
            _channelProvider = channelProvider;
        }

        public ICancelOrderCommand CancelOrderCommand(IOrder order)
        {
            // Only the order id goes to the server; the symbol name travels with the command.
            return new CancelOrderCommand(_context, order.SymbolName, new ProtoCancelOrderReq { OrderId = order.Id });
        }

        /// <summary>
        /// A null absoluteStopLoss leaves every stop-loss field of the request unset, and a null
        /// takeProfit leaves take profit unset.
        /// </summary>
        public IModifyPositionCommand ModifyPositionCommand(IPosition position, AbsoluteStopLoss absoluteStopLoss, decimal? takeProfit)
        {
            var request = new ProtoAmendPositionSLTPReq { PositionId = position.Id };
            if (absoluteStopLoss != null)
            {
                request.StopLoss = absoluteStopLoss.Price.ToServerQuote();
                request.TrailingStopLoss = absoluteStopLoss.IsTrailing;
                request.GuaranteedStopLoss = absoluteStopLoss.IsGuaranteed;
                request.StopLossTriggerMethod = ToProto(absoluteStopLoss.TriggerMethod);
            }

            if (takeProfit.HasValue)
            {
                request.TakeProfit = takeProfit.Value.ToServerQuote();
            }

            // The flags compare against the position's current values. Stop loss counts as changed
            // when the price differs (a null argument against an existing stop loss included) or
            // when trailing differs: a stop kept at 1.1000 but with trailing turned on gives true.
            // Take profit counts as changed whenever the values differ, null included.
            return new ModifyPositionCommand(_context, position.SymbolName, request)
            {
                IsStopLossChanged = position.StopLoss != absoluteStopLoss?.Price
                    || (absoluteStopLoss != null && position.IsStopLossTrailing != absoluteStopLoss.IsTrailing),
                IsTakeProfitChanged = position.TakeProfit != takeProfit
            };
        }

        /// <summary>
        /// The take profit goes through TakeProfitProtection.FromRelativeTakeProfit before the
        /// shared builder, and a market order is always built with no expiry.
        /// </summary>
        public IMarketOrderCommand CreateMarketOrderCommand(MarketOrderParameterBase parameter)
        {
            var symbol = parameter.SymbolModel;
            var request = NewOrderRequest(symbol, ProtoOrderType.Market, parameter.TradeSide, parameter.Size, null,
                parameter.Label, parameter.Comment, parameter.StopLoss, TakeProfitProtection.FromRelativeTakeProfit(parameter.TakeProfitProtection));
            // The first matching arm wins. Plain market orders link no position, range orders send
            // no tolerance, and any other parameter type gets neither.
            var (position, checkTolerance) = parameter switch
            {
                MarketOrderParameter p => (null, p.CheckTolerance),
                PositionMarketOrderParameter p => (p.Position, p.CheckTolerance),
                ReverseMarketOrderParameter p => (p.Position, p.CheckTolerance),
                DoubleMarketOrderParameter p => (p.Position, p.CheckTolerance),
                MarketRangeOrderParameter p => (p.Position, (bool?)null),
                _ => ((IPosition)null, (bool?)null)
            };
            // PositionId is sent only when the parameter names a position; the same position
            // object is also given to the command.
            if (position != null)
            {
                request.PositionId = position.Id;
            }

            // Tolerance stays unset unless the parameter supplied a value, so false and absent
            // stay distinct on the request.
            if (checkTolerance.HasValue)
            {
                request.CheckTolerance = checkTolerance.Value;
            }

            // Range orders also send a base price, plus their allowed slippage converted from pips
            // to points with the symbol's digits.
            if (parameter is MarketRangeOrderParameter range)
            {
                request.BaseSlippagePrice = range.BaseSlippagePrice.ToServerQuote();
                request.SlippageInPoints = range.SlippageInPips.ToMarketRangePoints(symbol.DigitsInfo);
            }

            return new MarketOrderCommand(_context, symbol.Name, request, parameter.MethodName, parameter.TradeSide, parameter.Size, position);
        }

        /// <summary>
        /// A partial close sends SizeToClose; every other close parameter closes the position's
        /// whole current size.
        /// </summary>
        public IClosePositionCommand ClosePositionCommand(ClosePositionParameterBase parameter)
        {
            var position = parameter.Position;
            var size = parameter is PartialClosePositionParameter partial ? partial.SizeToClose : position.Size;
            var request = new ProtoClosePositionReq { PositionId = position.Id, Volume = size.Volume.ToProtoMoney() };
            // Stake is sent only when non-zero, here and in the other requests; a zero stake
            // leaves the field absent.
            if (size.Stake != 0m)
            {
                request.Stake = size.Stake.ToProtoMoney();
            }

            if (parameter.DesiredVwap.HasValue)
            {
                request.DesiredVwap = parameter.DesiredVwap.Value.ToServerQuote();
            }

            if (parameter.CheckTolerance.HasValue)
            {
                request.CheckTolerance = parameter.CheckTolerance.Value;
            }

            if (parameter.CloseWithPositionId.HasValue)
            {
                request.CloseWithPositionId = parameter.CloseWithPositionId.Value;
            }

            // Unlike new orders, the close request carries no channel; the channel is handed to
            // the command together with the method, position and size.
            return new ClosePositionCommand(_context, request, _channelProvider.GetChannel(), parameter.Method, position, size);
        }

        /// <summary>
        /// Limit orders put the price into LimitPrice; stop-loss and take-profit handling comes
        /// from NewOrderRequest.
        /// </summary>
        public ICreatePendingOrderCommand CreateLimitPendingOrderCommand(string methodName, ISymbol symbol, Size size, decimal price,
            TradeSide tradeSide, DateTime? expirationInUtc, string label, string comment, IStopLoss stopLoss,
            TakeProfitProtection? takeProfitProtection)
        {
            var request = NewOrderRequest(symbol, ProtoOrderType.Limit, tradeSide, size, expirationInUtc, label, comment, stopLoss, takeProfitProtection);
            request.LimitPrice = price.ToServerQuote();
            return new CreatePendingOrderCommand(_context, symbol.Name, request, methodName, OrderType.Limit, tradeSide, size);
        }

        /// <summary>
        /// Stop orders put the price into StopPrice; the trigger method is sent only when given.
        /// </summary>
        public ICreatePendingOrderCommand CreateStopPendingOrderCommand(string methodName, ISymbol symbol, Size size, decimal price,
            OrderTriggerMethod? stopTriggerMethod, TradeSide tradeSide, DateTime? expirationInUtc, string label, string comment,
            IStopLoss stopLoss, TakeProfitProtection? takeProfitProtection)
        {
            var request = NewOrderRequest(symbol, ProtoOrderType.Stop, tradeSide, size, expirationInUtc, label, comment, stopLoss, takeProfitProtection);
            request.StopPrice = price.ToServerQuote();
            if (stopTriggerMethod.HasValue)
            {
                request.StopTriggerMethod = ToProto(stopTriggerMethod.Value);
            }

            return new CreatePendingOrderCommand(_context, symbol.Name, request, methodName, OrderType.Stop, tradeSide, size);
        }

        /// <summary>
        /// Stop-limit orders use StopPrice like stop orders and also send slippage converted from
        /// pips to points with the symbol's digits.
        /// </summary>
        public ICreatePendingOrderCommand CreateStopLimitPendingOrderCommand(string methodName, ISymbol symbol, Size size, decimal price,
            OrderTriggerMethod? stopTriggerMethod, TradeSide tradeSide, decimal slippageInPips, DateTime? expirationInUtc,
            string label, string comment, IStopLoss stopLoss, TakeProfitProtection? takeProfitProtection)
        {
            var request = NewOrderRequest(symbol, ProtoOrderType.StopLimit, tradeSide, size, expirationInUtc, label, comment, stopLoss, takeProfitProtection);
            request.StopPrice = price.ToServerQuote();
            request.SlippageInPoints = slippageInPips.ToMarketRangePoints(symbol.DigitsInfo);
            if (stopTriggerMethod.HasValue)
            {
                request.StopTriggerMethod = ToProto(stopTriggerMethod.Value);
            }

            return new CreatePendingOrderCommand(_context, symbol.Name, request, methodName, OrderType.StopLimit, tradeSide, size);
        }

        /// <summary>
        /// Amends an existing order: volume is always sent, while stake, expiry, trigger method and
        /// slippage are sent only when present.
        /// </summary>
        public IModifyOrderCommand ModifyOrderCommand(IOrder order, decimal price, Size size, DateTime? expirationInUtc,
            OrderTriggerMethod? stopTriggerMethod, IStopLoss stopLoss, TakeProfitProtection? takeProfitProtection,
            decimal? slippageInPips)
        {
            var digitsInfo = order.Symbol.DigitsInfo;
            var request = new ProtoAmendOrderReq { OrderId = order.Id, Volume = size.Volume.ToProtoMoney() };
            if (size.Stake != 0m)
            {
                request.Stake = size.Stake.ToProtoMoney();
            }

            // The price goes to LimitPrice only for limit orders; stop, stop-limit and any other
            // type get StopPrice.
            if (order.OrderType == OrderType.Limit)
            {
                request.LimitPrice = price.ToServerQuote();
            }
            else
            {
                request.StopPrice = price.ToServerQuote();
            }

            if (expirationInUtc.HasValue)
            {
                request.ExpirationTimestamp = expirationInUtc.Value.GetTotalMillisecondsFrom1970();
            }

            if (stopTriggerMethod.HasValue)
            {
                request.StopTriggerMethod = ToProto(stopTriggerMethod.Value);
            }

            if (slippageInPips.HasValue)
            {
                request.SlippageInPoints = slippageInPips.Value.ToMarketRangePoints(digitsInfo);
            }

            // A relative stop loss becomes a price distance and an absolute one a price, while a
            // stop loss of another kind sends only the trailing, guaranteed and trigger settings.
            // This mirrors NewOrderRequest but uses the order's own symbol digits.
            if (stopLoss != null)
            {
                if (stopLoss is RelativeStopLoss relative)
                    request.RelativeStopLoss = ToDistance(relative.Pips, digitsInfo);
                else if (stopLoss is AbsoluteStopLoss absolute)
                    request.StopLoss = absolute.Price.ToServerQuote();
                request.TrailingStopLoss = stopLoss.IsTrailing;
                request.GuaranteedStopLoss = stopLoss.IsGuaranteed;
                request.StopLossTriggerMethod = ToProto(stopLoss.TriggerMethod);
            }

            // When take-profit protection carries both pips and a price, pips win and only
            // RelativeTakeProfit is sent; with neither, nothing is sent.
            if (takeProfitProtection?.Pips is decimal takeProfitPips)
                request.RelativeTakeProfit = ToDistance(takeProfitPips, digitsInfo);
            else if (takeProfitProtection?.Price is decimal takeProfitPrice)
                request.TakeProfit = takeProfitPrice.ToServerQuote();

            return new ModifyOrderCommand(_context, order.SymbolName, request);
        }

        /// <summary>
        /// Shared by market and pending new orders; each caller adds the price and type-specific
        /// fields afterwards. Any side other than Buy becomes Sell.
        /// </summary>
        private ProtoNewOrderReq NewOrderRequest(ISymbol symbol, ProtoOrderType orderType, TradeSide tradeSide, Size size,
            DateTime? expirationInUtc, string label, string comment, IStopLoss stopLoss, TakeProfitProtection? takeProfitProtection)
        {
            var request = new ProtoNewOrderReq
            {
                SymbolId = symbol.Id,
                OrderType = orderType,
                TradeSide = tradeSide == TradeSide.Buy ? ProtoTradeSide.Buy : ProtoTradeSide.Sell,
                Volume = size.Volume.ToProtoMoney(),
                Label = label,
                Comment = comment,
                Channel = _channelProvider.GetChannel()
            };
            if (size.Stake != 0m)
            {
                request.Stake = size.Stake.ToProtoMoney();
            }

            if (expirationInUtc.HasValue)
            {
                request.ExpirationTimestamp = expirationInUtc.Value.GetTotalMillisecondsFrom1970();
            }

            // Stop loss and take profit follow the same rules as in ModifyOrderCommand, with the
            // symbol's digits used for distances.
            if (stopLoss != null)
            {
                if (stopLoss is RelativeStopLoss relative)
                    request.RelativeStopLoss = ToDistance(relative.Pips, symbol.DigitsInfo);
                else if (stopLoss is AbsoluteStopLoss absolute)
                    request.StopLoss = absolute.Price.ToServerQuote();
                request.TrailingStopLoss = stopLoss.IsTrailing;
                request.GuaranteedStopLoss = stopLoss.IsGuaranteed;
                request.StopLossTriggerMethod = ToProto(stopLoss.TriggerMethod);
            }

            if (takeProfitProtection?.Pips is decimal takeProfitPips)
                request.RelativeTakeProfit = ToDistance(takeProfitPips, symbol.DigitsInfo);
            else if (takeProfitProtection?.Price is decimal takeProfitPrice)
                request.TakeProfit = takeProfitPrice.ToServerQuote();

            return request;
        }

        /// <summary>A distance in pips as a price difference in the server's quote form.</summary>
        private static long ToDistance(decimal pips, DigitsInfo digitsInfo)
        {
            // Example: 20 pips with a pip size of 0.0001 give a 0.002 price difference, which
            // ToServerQuote then scales like any price.
            return (pips * digitsInfo.PipSize).ToServerQuote();
        }

        /// <summary>
        /// Trade, and any value without its own case, maps to Trade.
        /// </summary>
        private static ProtoOrderTriggerMethod ToProto(OrderTriggerMethod triggerMethod)
        {
            switch (triggerMethod)
            {
                case OrderTriggerMethod.OppositeTrade: return ProtoOrderTriggerMethod.OppositeTrade;
                case OrderTriggerMethod.DoubleTrade: return ProtoOrderTriggerMethod.DoubleTrade;
                case OrderTriggerMethod.DoubleOppositeTrade: return ProtoOrderTriggerMethod.DoubleOppositeTrade;
                default: return ProtoOrderTriggerMethod.Trade;
            }
        }
    }
}
