/*
 * Describes a ribbon item with a command that tries the onboarding step, a command that hides it,
 * a title, the ribbon state it reflects and an optional colour.
 */
using System;

namespace Mobile.ViewModels.FluidOnBoardingRibbon.Items.AppleHiddenEmailForbidden
{
    using Core.Binding.Core;
    using Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure;

    public interface IAppleHiddenEmailViewModel : IFluidOnBoardingItemViewModel
    {
        IMobileCommand TryToExecuteOnBoardingCommand { get; }
        IMobileCommand HideOnBoardingCommand { get; }
        string Title { get; }
        FluidOnboardingRibbonState State { get; }
        FluidOnBoardingColor? Color { get; }
    }
}
