/*
 * Blotter item for paid copy commissions. It shows the paid amount, account, description, current
 * balance, management and performance fees, and transaction ids as text, along with the
 * environment and a command with its caption for opening the investment.
 */
using System;
using Core.Binding.Core;
using Mobile.Domain.Account;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    public interface ICopyPaidCommissionsBlotterItemViewModel : IBlotterItemViewModel, IDisposable
    {
        string Title { get; }

        string PaidAmount { get; }
        string Account { get; }
        string Description { get; }
        string CurrentBalance { get; }
        string ManagementFee { get; }
        string PerformanceFee { get; }
        string TransactionIds { get; }

        EnvironmentType EnvironmentType { get; }

        IMobileCommand NavigateToInvestmentCommand { get; }
        string ShowDetailsText { get; }
    }
}
