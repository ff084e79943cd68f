/*
 * Tutorial step that tells the user they are one step away from trading live and need only to top
 * up their balance. It shows a fixed localized message with a button. Advancing from it asks the
 * state factory for the ReadyForLive step.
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
    [Export(InstanceKind.Transient, typeof(IOneStepAwayFromTradingLiveTutorialState))]
    public class OneStepAwayFromTradingLiveTutorialState : TutorialStateBase, IOneStepAwayFromTradingLiveTutorialState
    {
        readonly ITutorialStateFactory _tutorialStateFactory;

        public OneStepAwayFromTradingLiveTutorialState(ITutorialStateFactory tutorialStateFactory)
            : base(TutorialStep.YouAreAlmostReadyForLive)
        {
            _tutorialStateFactory = tutorialStateFactory;
        }

        public override string Id => "18c";

        public override bool HasButton => true;

        public override int? AbsoluteProgressBarValueIncrease => null;

        /// <summary>
        /// Unlike most neighbouring steps, progress here is given as a percentage (50), and the
        /// absolute increase is left null.
        /// </summary>
        public override double? PercentProgressBarValueIncrease => 50;

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_YouAreNowOneStepAwayFromTradingLiveAllYouNeedIsToTopUpYourBalance);
        }

        public Task<ITutorialState?> MoveToNextStep()
        {
            // The factory call is synchronous, so its result is converted to a
            // Task<ITutorialState?> to fit the asynchronous signature.
            return _tutorialStateFactory.Create(TutorialStep.ReadyForLive).ToTaskWithParameter<ITutorialState?>();
        }
    }
}
