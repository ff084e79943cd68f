/*
 * Presents one account balance change for display. The amount text is formatted once at
 * construction, the time is wrapped in a value source view model, and the remaining properties
 * read the underlying transaction each time they are accessed.
 */
using System;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Trade;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Transactions
{
    /// <summary>
    /// One balance change of the account; withdrawals are withdrawals, every other change adds to
    /// the balance and shows as a deposit.
    /// </summary>
    public sealed class TransactionViewModel : ViewModel, ITransactionViewModel
    {
        private readonly ITransaction _transaction;

        public TransactionViewModel(ITransaction transaction, IMoneyFormatter moneyFormatter,
            IThreadSafeValueSourceViewModelFactory threadSafeValueSourceViewModelFactory)
        {
            _transaction = transaction;
            AmountText = moneyFormatter.Format(transaction.Amount, true, null);
            // The date view model is created here and owned by this object; Dispose releases it,
            // so every instance has to be disposed once its row goes away.
            Date = threadSafeValueSourceViewModelFactory.Create(new ConstantValueSource<DateTime?>(transaction.UtcTime));
        }

        public IDomainObjectWithId Model => _transaction;
        public IThreadSafeValueSourceViewModel<DateTime?> Date { get; }
        public TransactionType Type => _transaction.ChangeBalanceType == ChangeBalanceType.Withdrawal
            ? TransactionType.Withdrawal
            : TransactionType.Deposit;
        /// <summary>
        /// Amount is read live from the transaction, while AmountText was fixed in the constructor
        /// and does not follow later changes to it.
        /// </summary>
        public decimal Amount => _transaction.Amount;
        public string AmountText { get; }
        public string ExternalNote => _transaction.ExternalNote;

        public void Dispose()
        {
            Date.Dispose();
        }
    }
}
