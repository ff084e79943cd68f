/*
 * Disposable contract for the live withdrawal view model that adds a title and an analytic screen
 * id.
 */
using System;
namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    public interface IWithdrawalLiveViewModel : IFundsManagementLiveViewModel, IDisposable
    {
        string AnalyticScreenId { get; }
        string Title { get; }
    }
}
