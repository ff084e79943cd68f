/*
 * Read-write opened and enabled flags for the main menu, each with its own change event.
 */
using System;

namespace Mobile.ViewModels.Services
{
    public interface IMainMenuVisibilityService
    {
        bool IsOpened { get; set; }

        bool IsEnabled { get; set; }

        event Action IsOpenedChanged;

        event Action IsEnabledChanged;
    }
}
