/*
 * Implements ISymbolStopLossValidatorFactory, which has no members, so the class has none.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss
{
    public class SymbolStopLossValidatorFactory : ISymbolStopLossValidatorFactory
    {
    }
}
