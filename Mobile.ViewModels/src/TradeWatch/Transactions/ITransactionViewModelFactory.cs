namespace Mobile.ViewModels.TradeWatch.Transactions
{
    /// <summary>
    /// Factory contract that declares no members, so it exposes no operations.
    /// </summary>
    public interface ITransactionViewModelFactory
    {
    }
}
