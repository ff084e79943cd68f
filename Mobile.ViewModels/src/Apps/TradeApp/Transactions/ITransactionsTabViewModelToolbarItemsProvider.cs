/*
 * Marker interface that lets the transactions tab resolve its own toolbar items provider.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Transactions
{
    public interface ITransactionsTabViewModelToolbarItemsProvider : ITabViewModelToolbarItemsProvider
    {
    }
}
