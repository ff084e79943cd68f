/*
 * Stop loss validator contract that adds nothing to ISymbolProtectionViewModelValidator.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss
{
    public interface ISymbolStopLossViewModelValidator : ISymbolProtectionViewModelValidator
    {
    }
}
