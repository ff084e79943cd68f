/*
 * Exposes an event raised when the user hides the switch-to-live ribbon.
 */
using System;

namespace Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure
{
    public interface IUserForceHideFluidOnboardingEventSource
    {
        public event Action? UserHideSwitchToLiveRibbon;
    }
}
