using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Controls.Protections
{
    public interface IStopLossBuySellPriceValidator
    {
        /// <summary>
        /// Null when the stop-loss price lies on the allowed side of its limit (the guaranteed limit for a
        /// guaranteed stop loss); a limit of 0 means none.
        /// </summary>
        string GetErrorOrNull(TradeSide tradeSide, bool isGuaranteedStopLoss, decimal price, decimal guaranteedStopLossPriceLimit,
            decimal stopLossPriceLimit);
    }
}
