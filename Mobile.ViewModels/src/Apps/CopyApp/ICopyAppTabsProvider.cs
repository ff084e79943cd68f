/*
 * Supplies the copy app's tab view models; disposable.
 */
using Mobile.ViewModels.Base.Tabs;
using System;

namespace Mobile.ViewModels.Apps.CopyApp
{
    public interface ICopyAppTabsProvider : IDisposable
    {
        ITabViewModel[] Tabs { get; }
    }
}
