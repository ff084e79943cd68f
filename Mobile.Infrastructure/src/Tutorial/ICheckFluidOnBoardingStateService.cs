/*
 * Checks a set of fluid onboarding ribbon states against one tutorial step, asynchronously and
 * with cancellation.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Tutorial
{
    public interface ICheckFluidOnBoardingStateService
    {
        Task CheckFluidOnBoardingState(IEnumerable<FluidOnboardingRibbonState> states, TutorialStep tutorialStep, IPublicCancellationToken publicCancellationToken);
    }
}
