/*
 * Second grouping level: a parent account whose expandable children are follower view models. It
 * carries the account's selector item view model and a command that toggles expansion.
 */
using Core.Binding.Core;
using Mobile.Domain.CId.Account;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;
using Mobile.ViewModels.Instrumentation.Collections;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Grouping
{
    public interface IExpandableParentAccountViewModel : IExpandableGroup<IFollowerViewModel>, INotifyPropertyChanged, IDisposable
    {
        string Name { get; }
        IParentAccountSelectorItemViewModel AccountViewModel { get; }
        IMobileCommand ToggleIsExpandedCommand { get; }
    }
}
