/*
 * Handles the step that thanks the user for submitting KYC details and documents. It shows a
 * button and reports a 100 percent progress increase. MoveToNextStep always produces the
 * LeaveTutorial state from the factory, so this step ends the tutorial.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.PerGraph, typeof(IThankYouForFillingKycTutorialState))]
    public class ThankYouForFillingKycTutorialState : TutorialStateBase, IThankYouForFillingKycTutorialState
    {
        private readonly ITutorialStateFactory _tutorialStateFactory;

        public ThankYouForFillingKycTutorialState(ITutorialStateFactory tutorialStateFactory) : base(TutorialStep.ThankYouForFillingKyc)
        {
            _tutorialStateFactory = tutorialStateFactory;
        }

        #region Properties

        public override string Id => "18e";
        public override bool HasButton => true;
        public override int? AbsoluteProgressBarValueIncrease => null;
        /// <summary>
        /// Reports the full percentage, unlike the earlier steps that add smaller amounts.
        /// </summary>
        public override double? PercentProgressBarValueIncrease => 100;

        #endregion

        #region Methods

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_ThankYouForSubmittingYourDetailsAndVerificationDocumentsPleaseBearWithUsYourAccountWillGetActivatedAsSoonAsPossible);
        }

        public Task<ITutorialState> MoveToNextStep()
        {
            // The state is created synchronously and turned into the Task<ITutorialState> the
            // interface method returns, so no await happens here.
            return _tutorialStateFactory.Create(TutorialStep.LeaveTutorial).ToTaskWithParameter<ITutorialState>();
        }

        #endregion
    }
}
