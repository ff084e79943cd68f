/*
 * Blotter item for received copy commissions. It shows the received amount, account, description,
 * current balance, management, performance and volume fees, and a single transaction id as text,
 * along with the environment and a command to open the strategy.
 */
using System;
using Core.Binding.Core;
using Mobile.Domain.Account;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    public interface ICopyReceivedCommissionsBlotterItemViewModel : IBlotterItemViewModel, IDisposable
    {
        string Title { get; }

        string ReceivedAmount { get; }
        string Account { get; }
        string Description { get; }
        string CurrentBalance { get; }
        string ManagementFee { get; }
        string PerformanceFee { get; }
        string VolumeFee { get; }
        string TransactionId { get; }

        EnvironmentType EnvironmentType { get; }

        IMobileCommand NavigateToStrategyCommand { get; }
    }
}
