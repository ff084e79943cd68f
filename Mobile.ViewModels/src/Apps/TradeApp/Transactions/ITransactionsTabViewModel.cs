/*
 * Transactions tab contract holding a UI-thread collection of transaction rows, a loading status
 * view model, and settable deposit and withdrawal label texts.
 */
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Transactions
{
    public interface ITransactionsTabViewModel : ITabViewModel, IDisposable
    {
        UIThreadCollection<ITransactionViewModel> Items { get; }
        ILoadingStatusViewModel LoadingStatusViewModel { get; }

        string DepositText { get; set; }
        string WithdrawalText { get; set; }
    }
}
