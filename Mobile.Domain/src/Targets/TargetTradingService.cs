/*
 * Builds a market order parameter from the side, symbol and size, with the protection prices
 * converted to pip distances. It then creates the command through the factory and runs it through
 * the command service. A task completion source turns the command's events into the returned task.
 */
using System;
using System.Threading.Tasks;
using Mobile.Domain.Protection;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Commands;
using Mobile.Domain.Trading.Parameters;
using Mobile.Domain.Trading.Protection;
using Mobile.Domain.Trading.Signals.Common;

namespace Mobile.Domain.Targets
{
    /// <summary>
    /// Opens a market position for a trading target. The target's stop loss and take profit prices are sent as
    /// distances in pips from the current price of the side (ask for buy, bid for sell). The task ends when the
    /// command is done or failed.
    /// </summary>
    public class TargetTradingService : ITargetTradingService
    {
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;

        public TargetTradingService(ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService)
        {
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
        }

        public Task TradeAsync(TradeSide tradeSide, ISymbol symbol, Size size, decimal? stopLossPrice, decimal? takeProfitPrice,
            bool isGuaranteedStopLoss, string methodName)
        {
            var parameter = new MarketOrderParameter(methodName, tradeSide, symbol, size, VwapCalculationMode.Base)
            {
                StopLoss = RelativeStopLoss.TryCreate(ToPips(symbol, tradeSide, stopLossPrice), OrderTriggerMethod.Default, false, isGuaranteedStopLoss),
                TakeProfitProtection = ToPips(symbol, tradeSide, takeProfitPrice)
            };
            var command = _tradeCommandFactory.CreateMarketOrderCommand(parameter);

            // Whichever of Done, OrderAccepted or Error fires first settles the task, and
            // TrySetResult ignores the rest. Error sets false, but the task still completes
            // normally, and it is returned as a plain Task, so callers only await completion.
            var completion = new TaskCompletionSource<bool>();
            command.Done += _ => completion.TrySetResult(true);
            command.Error += (_, __) => completion.TrySetResult(false);
            command.OrderAccepted += _ => completion.TrySetResult(true);
            // Handlers are attached before execution so that an event raised during this call is
            // not lost.
            _tradingCommandService.ExecuteCommandWithNotification(command);
            return completion.Task;
        }

        private static decimal? ToPips(ISymbol symbol, TradeSide tradeSide, decimal? price)
        {
            var marketPrice = tradeSide == TradeSide.Buy ? symbol.Ask : symbol.Bid;
            var pipSize = symbol.DigitsInfo?.PipSize ?? 0m;
            // A zero pip size would divide by zero, so it gives null, as a missing price or quote
            // does.
            if (price == null || marketPrice == null || pipSize == 0m)
                return null;
            // Example: a buy with ask 1.2050, stop 1.2000 and pip 0.0001 gives 50. The sign is
            // dropped, so a price on either side of the market gives the same distance.
            return Math.Abs(marketPrice.Value.Value - price.Value) / pipSize;
        }
    }
}
