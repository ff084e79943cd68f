/*
 * Describes a tabbed page view model that keeps a UI-thread collection of tab view models, tracks
 * which tab is selected and raises SelectedTabViewModelChanged when the selection moves.
 */
using System;
using Mobile.ViewModels.Instrumentation.Collections;
using JetBrains.Annotations;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.FluidOnBoardingRibbon;

namespace Mobile.ViewModels.Base.Tabs
{
    public interface ITabbedPageViewModel : IPageViewModel, IActionButtonOwner
    {
        IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; }

        /// <summary>
        /// The setter is marked UsedImplicitly, so it is reached without direct C# calls, for
        /// example through binding; null means no tab is selected.
        /// </summary>
        ITabViewModel? SelectedTabViewModel { get; [UsedImplicitly] set; }

        IUIThreadCollection<ITabViewModel> TabViewModelCollection { get; }

        bool ShowTabBar { get; }

        /// <summary>
        /// Picks the tab by the runtime type of its view model, not by instance.
        /// </summary>
        void SetSelectedTab(Type tabViewModelType);

#pragma warning disable CA1003
        event Action? SelectedTabViewModelChanged;
#pragma warning restore CA1003
    }
}
