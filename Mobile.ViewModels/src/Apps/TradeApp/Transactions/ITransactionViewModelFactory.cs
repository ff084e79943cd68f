/*
 * Factory that turns one ITransaction into its ITransactionViewModel.
 */
using Mobile.Domain.Trade;

namespace Mobile.ViewModels.Apps.TradeApp.Transactions
{
    public interface ITransactionViewModelFactory
    {
        ITransactionViewModel Create(ITransaction parameter);
    }
}
