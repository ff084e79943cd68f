
/*
 * Provides the onboarding ribbon's current state as a value source that is also disposable. It
 * adds no members of its own, so consumers work only with the
 * IValueSource<FluidOnboardingRibbonState> and IDisposable contracts.
 */
namespace Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure
{
    using Core.Container.Attributes;
    using Core.Tools.Application.Instrumentation.Log;
    using global::Mobile.Domain.Account;
    using global::Mobile.Domain.Application.Configuration;
    using global::Mobile.Domain.CId.Authentication;
    using global::Mobile.Domain.Connection;
    using global::Mobile.Domain.Extensions;
    using global::Mobile.Domain.GuiSettings;
    using global::Mobile.Domain.Listeners;
    using global::Mobile.Domain.ProfileManagement;
    using global::Mobile.Domain.ProfileManagement.Enums;
    using global::Mobile.Domain.ValueSources;
    using global::Mobile.ViewModels.Services.AppleHiddenEmail;
    using Mobile.Domain.Repositories;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// An owner that takes this source must call Dispose when finished with it, because the
    /// contract includes IDisposable.
    /// </summary>
    public interface IFluidOnBoardingRibbonStateValueSource : Mobile.Domain.ValueSources.IValueSource<FluidOnboardingRibbonState>, System.IDisposable
    {
    }
}
