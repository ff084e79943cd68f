using System;
using Mobile.Domain.Account;

namespace Mobile.ViewModels.Apps.Blotter.Items.Deposit
{
    /// <summary>
    /// Deposit card. TransactionId stays numeric, while Balance is display text.
    /// </summary>
    public interface IDepositItemViewModel : IBlotterItemViewModel, IDisposable
    {
        string Title { get; }
        string Account { get; }
        string Description { get; }
        long TransactionId { get; }
        string Balance { get; }
        string Note { get; }

        EnvironmentType EnvironmentType { get; }
    }
}
