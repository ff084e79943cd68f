/*
 * Transaction row contract: the underlying domain object, a thread-safe nullable date source, the
 * transaction type, a numeric amount with a separate text form, and an external note, with change
 * notification and disposal.
 */
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Trade;
using Mobile.ViewModels.ValueSources.Threading;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.Transactions
{
    public interface ITransactionViewModel : INotifyPropertyChanged, IDisposable
    {
        IDomainObjectWithId Model { get; }
        IThreadSafeValueSourceViewModel<Nullable<DateTime>> Date { get; }
        TransactionType Type { get; }
        decimal Amount { get; }
        string AmountText { get; }
        string ExternalNote { get; }
    }
}
