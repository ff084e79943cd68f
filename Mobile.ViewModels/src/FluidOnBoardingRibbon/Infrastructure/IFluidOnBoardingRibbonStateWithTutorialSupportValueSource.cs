
/*
 * Provides the ribbon state as a value source. Unlike the plain ribbon state source, it does not
 * require disposal.
 */
namespace Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure
{
    using Core.Container;
    using Core.Container.Attributes;
    using global::Mobile.Domain.Tutorial;
    using global::Mobile.Domain.Tutorial.StateMachine;
    using global::Mobile.Domain.ValueSources;

    public interface IFluidOnBoardingRibbonStateWithTutorialSupportValueSource : Mobile.Domain.ValueSources.IValueSource<FluidOnboardingRibbonState>
    {
    }
}
