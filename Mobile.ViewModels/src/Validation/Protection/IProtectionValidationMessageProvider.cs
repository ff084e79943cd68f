/*
 * Supplies the stop loss maximum and take profit minimum error messages, which vary by trade side
 * and by the market flag.
 */
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Validation.Protection
{
    public interface IProtectionValidationMessageProvider
    {
        string GetStopLossMaximumValueErrorMessage(TradeSide tradeSide, bool isMarket);
        string GetTakeProfitMinimumValueErrorMessage(TradeSide tradeSide, bool isMarket);
    }
}
