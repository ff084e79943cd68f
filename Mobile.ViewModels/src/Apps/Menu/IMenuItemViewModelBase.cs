/*
 * Base for menu items: visibility with a change event, a non-null title and command, optional main
 * and additional icons, and flags for accent, dangerous action and whether the item is a valid
 * top-most item.
 */
using System;
using Core.Binding.Core;
using JetBrains.Annotations;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Menu
{
    public interface IMenuItemViewModelBase : IViewModel, IDisposable
    {
        bool IsVisible { get; }
        bool IsValidTopMostItem { get; }

        [NotNull] string Title { get; }
        MenuIconType? MenuIconType { get; }
        MenuAdditionalIconType? MenuAdditionalIconType { get; }

        [NotNull]
        IMobileCommand Command { get; }

        bool HasAccent { get; }
        bool IsDangerousAction { get; }

        /// <summary>
        /// Raised when IsVisible changes, so containing lists can react.
        /// </summary>
        event Action IsVisibleChanged;
    }
}
