/*
 * Supplies two arrays of tab view models, light and full, where the full set has a cancellable
 * asynchronous initialization step.
 */
using Mobile.ViewModels.Base.Tabs;
using Core.Tools.Cancellation;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs
{
    public interface ITradeTabsProvider : IDisposable
    {
        ITabViewModel[] LightTabs { get; }
        ITabViewModel[] FullTabs { get; }

        Task InitializeFullTabs(IPublicCancellationToken cancellationToken);
    }
}
