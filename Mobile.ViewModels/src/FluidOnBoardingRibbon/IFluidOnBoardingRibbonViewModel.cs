/*
 * Declares the onboarding ribbon host: a visibility flag and the current item view model, which
 * may be null, with changes reported through INotifyPropertyChanged.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.FluidOnBoardingRibbon.Items;

namespace Mobile.ViewModels.FluidOnBoardingRibbon
{
    public interface IFluidOnBoardingRibbonViewModel : IViewModel, INotifyPropertyChanged, IDisposable
    {
        bool IsRibbonVisible { get; }
        IFluidOnBoardingItemViewModel? CurrentViewModel { get; }
    }
}
