namespace Mobile.ViewModels.TradeWatch.Transactions
{
    /// <summary>
    /// Implements its empty factory interface; the class declares no members.
    /// </summary>
    public class TransactionViewModelFactory : ITransactionViewModelFactory
    {
    }
}
