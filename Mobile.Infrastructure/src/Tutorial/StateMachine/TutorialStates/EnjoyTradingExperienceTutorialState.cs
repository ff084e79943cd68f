/*
 * Represents a closing message step that turns event handling off, hides the progress bar, and
 * shows an animation with a text saying the tutorial can be reopened from the menu. Its single
 * button path builds the End state through the factory and returns it as a completed task, so no
 * state machine reference is needed here.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.FromTestUtils, typeof(IEnjoyTradingExperienceTutorialState))]
    public class EnjoyTradingExperienceTutorialState : TutorialStateBase, IEnjoyTradingExperienceTutorialState
    {
        private readonly ITutorialStateFactory _tutorialStateFactory;

        public EnjoyTradingExperienceTutorialState(
            ITutorialStateFactory tutorialStateFactory) : base(TutorialStep.EnjoyTradingExperience)
        {
            // The factory is the only dependency, and it is used solely to build the End state.
            _tutorialStateFactory = tutorialStateFactory;
        }

        #region Tutorial properties

        public override string Id => "1a";

        public override bool HandleEvents => false;

        public override string AnimationFileName => "enjoy_trading_experience.json";

        public override bool HasButton => true;

        /// <summary>
        /// The button reads Close here, and pressing it leads to End.
        /// </summary>
        public override string ButtonName => MobileStrings.Close;

        public override bool HasProgressBar => false;

        public override int? AbsoluteProgressBarValueIncrease => null;

        public override double? PercentProgressBarValueIncrease => null;

        #endregion

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings
                .Tutorial_EnjoyYourTradingExperienceIfNeededYouCanAlwaysAccessTheTutorialAgainViaMenuTutorial);
        }

        /// <summary>
        /// Closing leads to End, so the button finishes the chain.
        /// </summary>
        public Task<ITutorialState> MoveToNextStep()
        {
            return _tutorialStateFactory.Create(TutorialStep.End).ToTaskWithParameter<ITutorialState>();
        }
    }
}
