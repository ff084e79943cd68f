/*
 * Copying tab: brokers shown through an expandable collection adapter, loading and empty-list
 * flags, a title and badge, and toolbar item change notifications. The tab view model is
 * disposable.
 */
using Core.Binding.Core;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.Copying
{
    public interface ICopyingTabViewModel : ITabViewModel, IViewModel, INotifyPropertyChanged, INotifyToolbarItemsChanged, ITitleAndBadgeProvider, IDisposable
    {
        IExpandableCollectionAdapter BrokersExpandableCollection { get; }

        bool IsLoading { get; }
        bool IsListEmpty { get; }
    }
}
