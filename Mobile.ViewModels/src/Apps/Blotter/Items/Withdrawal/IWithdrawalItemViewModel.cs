using System;
using Mobile.Domain.Account;

namespace Mobile.ViewModels.Apps.Blotter.Items.Withdrawal
{
    /// <summary>
    /// Withdrawal card. TransactionId stays numeric, while Balance is display text.
    /// </summary>
    public interface IWithdrawalItemViewModel : IBlotterItemViewModel, IDisposable
    {
        string Title { get; }
        string Account { get; }
        string Description { get; }
        long TransactionId { get; }
        string Balance { get; }
        /// <summary>The amount paid in or out, as display text (Balance is the account's balance after it).</summary>
        string Amount { get; }
        string Note { get; }

        EnvironmentType EnvironmentType { get; }
    }
}
