/*
 * Places one trade for a symbol on a given side and size; stop-loss and take-profit prices are
 * nullable and are passed along with a guaranteed-stop flag and a method name.
 */
using System.Threading.Tasks;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Trading.Signals.Common
{
    public interface ITargetTradingService
    {
        Task TradeAsync(TradeSide tradeSide, ISymbol symbol, Size size, decimal? stopLossPrice, decimal? takeProfitPrice, bool isGuaranteedStopLoss, string methodName);
    }
}
