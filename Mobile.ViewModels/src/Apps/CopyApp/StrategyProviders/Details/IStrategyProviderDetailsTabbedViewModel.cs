/*
 * Describes the tabbed details page of a strategy provider. Besides the tabs from
 * ITabbedPageViewModel, it exposes a start-or-restart copying button with its non-null title and
 * command, and an action menu with a visibility flag and non-null items.
 */
using System.Collections.Generic;
using Core.Binding.Core;
using JetBrains.Annotations;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details
{
    public interface IStrategyProviderDetailsTabbedViewModel : ITabbedPageViewModel
    {
        [NotNull]
        string StartOrRestartCopyingButtonTitle { get; }

        /// <summary>
        /// The only settable member here, so code outside the view model can turn the grayed
        /// background on or off.
        /// </summary>
        bool IsGrayedBackgroundVisible { get; set; }

        bool IsActionMenuVisible { get; }

        [NotNull]
        IMobileCommand StartOrRestartCopyingCommand { get; }

        [NotNull]
        IEnumerable<IActionMenuItemViewModel> ActionMenuItems { get; }
    }
}
