/*
 * Describes a ribbon item with a try command and a hide command, plus a title, the ribbon state
 * and an optional colour for display.
 */
using Core.Binding.Core;
using Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure;
using System;

namespace Mobile.ViewModels.FluidOnBoardingRibbon.Items.SwitchToLiveAccount
{
    public interface IFluidOnBoardingSwitchToLiveAccountViewModel : IFluidOnBoardingItemViewModel
    {
        IMobileCommand TryToExecuteOnBoardingCommand { get; }
        IMobileCommand HideOnBoardingCommand { get; }
        string Title { get; }
        FluidOnboardingRibbonState State { get; }
        FluidOnBoardingColor? Color { get; }
    }
}
