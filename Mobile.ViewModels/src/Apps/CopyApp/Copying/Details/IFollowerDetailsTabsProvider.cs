/*
 * Supplies the follower details tab view models; disposable.
 */
using Mobile.ViewModels.Base.Tabs;
using System;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Details
{
    public interface IFollowerDetailsTabsProvider : IDisposable
    {
        ITabViewModel[] Tabs { get; }
    }
}
