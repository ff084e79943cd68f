/*
 * Presents the tutorial step saying a short KYC questionnaire is required and, on the button
 * press, advances to the step that points to the Activate Account menu option. HandleEvents is
 * false, so the button is the only way forward defined here, and the next state is built by the
 * injected tutorial state factory rather than by moving the state machine directly.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [ExportAttribute(InstanceKind.SingleInstancePerContainer, typeof(IFillInKycQuestionnaireTutorialState))]
    public class FillInKycQuestionnaireTutorialState : TutorialStateBase, IFillInKycQuestionnaireTutorialState
    {
        private readonly ITutorialStateFactory _tutorialStateFactory;

        public FillInKycQuestionnaireTutorialState(ITutorialStateFactory tutorialStateFactory)
            : base(TutorialStep.FillInKycQuestionnaire)
        {
            _tutorialStateFactory = tutorialStateFactory;
        }

        public override string Id => "19b";
        public override bool HasButton => true;
        public override bool HandleEvents => false;
        public override int? AbsoluteProgressBarValueIncrease => default;
        /// <summary>
        /// Only the percentage increase is set, to 50; the absolute increase stays null, the
        /// default for int?.
        /// </summary>
        public override double? PercentProgressBarValueIncrease => 50;

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_PleaseNoteThatRegulationRequiresAllTradersToFillInShortKycQuestionnaireForSecurityPurposes);
        }

        public Task<ITutorialState> MoveToNextStep()
        {
            // Returns the new state instead of calling the machine; ToTaskWithParameter adapts the
            // factory result to the Task<ITutorialState> signature.
            return _tutorialStateFactory.Create(TutorialStep.MenuThenActivateAccount).ToTaskWithParameter<ITutorialState>();
        }
    }
}
