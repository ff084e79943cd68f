/*
 * Holds whether the list uses cards; Switch changes the mode and UseCardChanged lets listeners
 * react.
 */
using System;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels
{
    public interface IStrategyProvidersViewModeService
    {
        bool UseCard { get; }
        event Action UseCardChanged;

        void Switch();
    }
}
