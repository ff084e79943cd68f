/*
 * Wraps the ribbon state source and forces None while the in-app tutorial is on certain steps. It
 * creates its own inner source through the factory with the screen gate switched on. It forwards
 * invalidation from that inner source and from both tutorial sources, and it disposes the inner
 * source because it created it.
 */
namespace Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure
{
    using Core.Container;
    using Core.Container.Attributes;
    using global::Mobile.Domain.Tutorial;
    using global::Mobile.Domain.Tutorial.StateMachine;
    using global::Mobile.Domain.ValueSources;

    [Export(InstanceKind.Isolated, typeof(IFluidOnBoardingRibbonStateWithTutorialSupportValueSource))]
    public class FluidOnBoardingRibbonStateWithTutorialSupportValueSource : ValueSourcePerDependency<FluidOnboardingRibbonState>,
        IFluidOnBoardingRibbonStateWithTutorialSupportValueSource
    {
        private readonly IFluidOnBoardingRibbonStateValueSource _fluidOnBoardingRibbonStateValueSource;
        private readonly ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;
        private readonly ITutorialCurrentStepValueSource _tutorialCurrentStepValueSource;

        public FluidOnBoardingRibbonStateWithTutorialSupportValueSource(
            IFactory<bool, IFluidOnBoardingRibbonStateValueSource> fluidOnBoardingRibbonStateValueSourceFactory,
            ITutorialCurrentStepValueSource tutorialCurrentStepValueSource,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource)
        {
            // The true argument is the checkCurrentScreen flag, so this wrapper shows no ribbon on
            // screens without ribbon support.
            _fluidOnBoardingRibbonStateValueSource = fluidOnBoardingRibbonStateValueSourceFactory.Create(true);
            _tutorialCurrentStepValueSource = tutorialCurrentStepValueSource;
            _tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;

            _fluidOnBoardingRibbonStateValueSource.Invalidated += OnFluidOnBoardingRibbonStateValueSourceInvalidated;
            _tutorialCurrentStepValueSource.Invalidated += OnTutorialCurrentStepValueSourceInvalidated;
            _tutorialAvailabilityValueSource.Invalidated += OnTutorialAvailabilityValueSourceInvalidated;
        }

        protected override FluidOnboardingRibbonState CalculateValue()
        {
            // Suppression happens only when the tutorial is available and its current step is
            // CloseOpenPosition or at or before OpenSymbolOverview in enum order. A null step
            // fails both patterns, so the inner value is returned.
            if (_tutorialAvailabilityValueSource.Value &&
                (_tutorialCurrentStepValueSource.Value is { TutorialStep: <= TutorialStep.OpenSymbolOverview } ||
                 _tutorialCurrentStepValueSource.Value is { TutorialStep: TutorialStep.CloseOpenPosition }))
            {
                return FluidOnboardingRibbonState.None;
            }

            return _fluidOnBoardingRibbonStateValueSource.Value;
        }
        
        private void OnFluidOnBoardingRibbonStateValueSourceInvalidated()
        {
            Invalidate();
        }

        private void OnTutorialCurrentStepValueSourceInvalidated()
        {
            Invalidate();
        }

        private void OnTutorialAvailabilityValueSourceInvalidated()
        {
            Invalidate();
        }

        /// <summary>
        /// Unsubscribes before disposing the inner source, which this instance owns. The tutorial
        /// sources are injected, so they are not disposed here.
        /// </summary>
        public override void Dispose()
        {
            _tutorialCurrentStepValueSource.Invalidated -= OnTutorialCurrentStepValueSourceInvalidated;
            _tutorialAvailabilityValueSource.Invalidated -= OnTutorialAvailabilityValueSourceInvalidated;
            _fluidOnBoardingRibbonStateValueSource.Invalidated -= OnFluidOnBoardingRibbonStateValueSourceInvalidated;
            
            _fluidOnBoardingRibbonStateValueSource.Dispose();

            base.Dispose();
        }
    }
}
