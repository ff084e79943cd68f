/*
 * One shared instance is exported under both interfaces, so a ForceHideRibbon call on the service
 * side raises UserHideSwitchToLiveRibbon for every listener on the event source side.
 */
namespace Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure
{
    using System;
    using Core.Container.Attributes;
    using Core.Tools.Extensions;

    [Export(InstanceKind.Single, typeof(IUserForceHideFluidOnboardingEventSource), typeof(IUserForceHideFluidOnboardingRibbonService))]
    public class UserForceHideFluidOnboardingRibbonEventSource : IUserForceHideFluidOnboardingEventSource, IUserForceHideFluidOnboardingRibbonService
    {
        public void ForceHideRibbon()
        {
            UserHideSwitchToLiveRibbon.Raise();
        }

        public event Action UserHideSwitchToLiveRibbon;
    }
}
