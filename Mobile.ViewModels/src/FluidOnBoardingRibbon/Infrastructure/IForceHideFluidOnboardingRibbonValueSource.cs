/*
 * Provides a disposable boolean source that forces the ribbon hidden.
 */
using System;

namespace Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure
{

    public interface IForceHideFluidOnboardingRibbonValueSource : Mobile.Domain.ValueSources.IValueSource<bool>, IDisposable
    {
    }
}
