/*
 * Declares one ribbon item: title, state, execute and hide commands, and visibility flags for the
 * close button and arrow. Color and CustomColor are both nullable, so an item may supply either,
 * neither or both.
 */
using System;
using Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure;
using Core.Binding.Core;

namespace Mobile.ViewModels.FluidOnBoardingRibbon.Items
{
    public interface IFluidOnBoardingItemViewModel : IDisposable
    {
        IMobileCommand TryToExecuteOnBoardingCommand { get; }
        IMobileCommand HideOnBoardingCommand { get; }
        string Title { get; }
        FluidOnboardingRibbonState State { get; }
        FluidOnBoardingColor? Color { get; }
        string? CustomColor { get; }
        bool IsCloseButtonVisible { get; }
        bool IsNavigationArrowVisible { get; }
    }
}
