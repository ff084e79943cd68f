/*
 * Supplies the tab view models of the strategy provider details page and is disposable, so its
 * owner must dispose it; the enum names the four tab kinds.
 */
using System;
using Mobile.Domain.Application.Ready;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details
{
    public interface IStrategyProviderDetailsTabsProvider : IDisposable
    {
        ITabViewModel[] Tabs { get; }
    }

    public enum StrategyProviderDetailsTabKind
    {
        Overview,
        Description,
        Positions,
        History,
    }
}
