/*
 * Disposable contract for the live deposit view model that adds a title and an analytic screen id.
 */
using System;
namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    public interface IDepositLiveViewModel : IFundsManagementLiveViewModel, IDisposable
    {
        string AnalyticScreenId { get; }
        string Title { get; }
    }
}
