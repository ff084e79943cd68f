/*
 * Shared on/off search mode flag, with an event that signals when search is toggled.
 */
using System;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.Search
{
    public interface IStrategySearchModeService
    {
        bool IsOn { get; set; }
        event Action SearchToggled;
    }
}
