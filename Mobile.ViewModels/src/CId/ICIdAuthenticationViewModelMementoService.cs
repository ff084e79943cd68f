/*
 * Keeps login state that outlives a single view model: the entered EmailOrPellaro, phone data, and
 * a WasLoggedIn flag whose updates raise WasLoggedInUpdated.
 */
using System;

namespace Mobile.ViewModels.CId
{
    public interface ICIdAuthenticationViewModelMementoService
    {
#nullable enable

        string? EmailOrPellaro { get; set; }

        bool WasLoggedIn { get; set; }

        /// <summary>
        /// Read-only, unlike WasLoggedIn.
        /// </summary>
        bool InitialWasLoggedIn { get; }

        long? PhoneOwnerId { get; set; }

        string? PhoneNumber { get; set; }

        event Action WasLoggedInUpdated;

#nullable restore
    }
}
