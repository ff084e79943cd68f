/*
 * Take profit validator contract that adds nothing to ISymbolProtectionViewModelValidator.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit
{
    public interface ISymbolTakeProfitViewModelValidator : ISymbolProtectionViewModelValidator
    {
    }
}
