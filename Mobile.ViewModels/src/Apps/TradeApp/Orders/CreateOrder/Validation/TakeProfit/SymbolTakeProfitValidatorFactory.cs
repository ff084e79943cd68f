/*
 * Implements ISymbolTakeProfitValidatorFactory, which has no members, so the class has none.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit
{
    public class SymbolTakeProfitValidatorFactory : ISymbolTakeProfitValidatorFactory
    {
    }
}
