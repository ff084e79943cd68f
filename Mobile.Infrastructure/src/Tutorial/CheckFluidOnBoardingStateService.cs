/*
 * Checks that the fluid onboarding ribbon is in one of the states a tutorial step allows, and
 * fails the tutorial otherwise. The constructor builds a dedicated ribbon state value source
 * through a factory with the argument false, and Dispose releases it. CheckFluidOnBoardingState
 * first waits for the trading account info repository to be ready, then reads the ribbon state. If
 * that state is not among the allowed ones, it asks the unexpected-state service to move the
 * tutorial to finished and fail, with a message naming the state and the step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Account;
using Mobile.Domain.Extensions;
using Mobile.Domain.ValueSources;
using Mobile.Infrastructure.ValueSources;
using Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure;
using Mobile.Domain.Tutorial;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(InstanceKind.Transient, typeof(ICheckFluidOnBoardingStateService))]
    public class CheckFluidOnBoardingStateService : ICheckFluidOnBoardingStateService
    {
        private readonly IFluidOnBoardingRibbonStateValueSource _fluidOnBoardingRibbonStateValueSource;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly ITutorialUnexpectedStateService _tutorialUnexpectedStateService;

        public CheckFluidOnBoardingStateService(ITradingAccountInfoRepository tradingAccountInfoRepository, 
            IFactory<bool, IFluidOnBoardingRibbonStateValueSource> fluidOnBoardingRibbonStateValueSourceFactory, 
            ITutorialUnexpectedStateService tutorialUnexpectedStateService)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _tutorialUnexpectedStateService = tutorialUnexpectedStateService;
            // This instance creates the value source itself, so it is responsible for disposing it
            // in Dispose.
            _fluidOnBoardingRibbonStateValueSource = fluidOnBoardingRibbonStateValueSourceFactory.Create(false);
        }

        public async Task CheckFluidOnBoardingState(IEnumerable<FluidOnboardingRibbonState> states, TutorialStep tutorialStep, IPublicCancellationToken publicCancellationToken)
        {
            await _tradingAccountInfoRepository.ReadyAsync(publicCancellationToken);

            // An input that is already an array is reused rather than copied, and any other
            // sequence is enumerated only once. An empty set of allowed states always leads to the
            // failure path.
            var enumerable = states as FluidOnboardingRibbonState[] ?? states.ToArray();
            if (enumerable.Contains(_fluidOnBoardingRibbonStateValueSource.Value))
                return;

            _tutorialUnexpectedStateService.MoveToFinishedAndFail(
                $"Unexpected FluidOnBoarding state: {_fluidOnBoardingRibbonStateValueSource.Value}, tutorial step: {tutorialStep}");
        }

        public void Dispose()
        {
            _fluidOnBoardingRibbonStateValueSource.Dispose();
        }
    }
}
