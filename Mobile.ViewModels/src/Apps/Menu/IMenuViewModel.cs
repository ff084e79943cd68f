/*
 * Defines the contract for a menu view model. It exposes a UI-thread collection of menu items, a
 * navigation header, enabled and opened state, and an Initialize step, and it raises
 * property-change notifications and can be disposed.
 */
using System;
using Mobile.ViewModels.Base;
using System.ComponentModel;
using JetBrains.Annotations;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Menu.Items;
using Mobile.ViewModels.Apps.Menu.Items.Settings;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.Menu
{
    public interface IMenuViewModel : IViewModel, INotifyPropertyChanged, IDisposable
    {
        [NotNull]
        IUIThreadCollection<IMenuItemViewModelBase> MenuItems { get; }

        [NotNull]
        INavigationHeaderViewModel NavigationHeaderViewModel { get; }

        bool IsEnabled { get; }
        /// <summary>
        /// The setter is marked UsedImplicitly, so it is written by something other than direct
        /// calls, such as a binding.
        /// </summary>
        bool IsOpened { get; [UsedImplicitly] set; }

        void Initialize();
    }
}
