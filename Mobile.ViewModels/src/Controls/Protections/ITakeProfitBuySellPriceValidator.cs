using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Controls.Protections
{
    public interface ITakeProfitBuySellPriceValidator
    {
        /// <summary>
        /// Null when the take-profit price lies on the allowed side of its limit; a limit of 0 means none.
        /// </summary>
        string GetErrorOrNull(TradeSide tradeSide, decimal price, decimal takeProfitPriceLimit);
    }
}
