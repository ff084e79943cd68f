/*
 * Implements ISymbolStatusMessageForCreateOrderViewModel with a class that declares no members of
 * its own.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public class SymbolStatusMessageForCreateOrderViewModel : ISymbolStatusMessageForCreateOrderViewModel
    {
    }
}
