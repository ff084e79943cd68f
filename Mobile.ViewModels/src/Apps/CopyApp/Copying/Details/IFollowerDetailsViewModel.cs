/*
 * Follower details page. It is a tabbed page that initializes asynchronously, validates, reports
 * an analytics id and owns an action button. It exposes the default action button's title, command
 * and visibility. It also exposes all action menu items, a UI-thread collection of the visible
 * ones, and flags for the menu button, the warning and a grayed background.
 */
using Core.Binding.Core;
using Mobile.Domain.Async;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Controls.ActionMenu;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Validation;
using System.Collections.Generic;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Details
{
    public interface IFollowerDetailsViewModel : ITabbedPageViewModel, IAnalyticIdProvider, IAsyncInitialization, 
                                                 IViewModelWithValidation, IActionButtonOwner
    {
        string DefaultActionButtonTitle { get; }
        IMobileCommand DefaultActionButtonCommand { get; }
        bool DefaultActionButtonVisible { get; }

        IEnumerable<IActionMenuItemViewModel> ActionMenuItems { get; }
        IUIThreadCollection<IActionMenuItemViewModel> VisibleActionMenuItems { get; }
        bool IsActionMenuButtonVisible { get; }

        bool IsWarningVisible { get; }

        /// <summary>
        /// This is the only settable member here, so code outside the view model may change it as
        /// well.
        /// </summary>
        bool IsGrayedBackgroundVisible { get; set; }

        IMobileCommand ConfirmationRequiredForInteractWithStrategiesCommand { get; }
    }
}
