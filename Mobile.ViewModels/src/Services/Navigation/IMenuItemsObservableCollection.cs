/*
 * Menu item view models exposed as an enumerable that raises collection-change notifications and
 * must be disposed.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Apps.Menu.Items;

namespace Mobile.ViewModels.Services.Navigation
{
    public interface IMenuItemsObservableCollection : IEnumerable<IMenuItemViewModelBase>, INotifyCollectionChanged, IDisposable
    {
    }
}
