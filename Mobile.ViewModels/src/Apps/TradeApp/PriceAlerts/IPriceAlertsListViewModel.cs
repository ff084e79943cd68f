/*
 * Declares the price alerts list screen. It has a UI-thread collection of alert rows, a cancel-all
 * command with its visibility flag, a loading status, an action button command, a count and an
 * empty-list flag.
 */
using System;
using Core.Binding.Core;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    public interface IPriceAlertsListViewModel : IScreenWithToolbar, ITitleProvider, IAnalyticIdProvider, IDisposable
    {
        UIThreadCollection<IPriceAlertViewModel> Items { get; }
        IMobileCommand CancelAllCommand { get; }
        bool IsCancelAllVisible { get; }
        ILoadingStatusViewModel LoadingStatusViewModel { get; }
        IActionButtonCommand ActionCommand { get; }
        int Count { get; }
        bool IsListEmpty { get; }
        /// <summary>
        /// A plain event that lets other objects follow changes to Count.
        /// </summary>
        event Action CountChanged;
    }
}
