/*
 * Tells the user where to find the Activate Account option in the menu and, on the button press,
 * hands back a new IaaFunds state built by the tutorial state factory. HandleEvents is false, so
 * the button is the only way forward defined here.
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
    [ExportAttribute(InstanceKind.SingleInstancePerContainer, typeof(IMenuThenActivateAccountTutorialState))]
    public class MenuThenActivateAccountTutorialState : TutorialStateBase, IMenuThenActivateAccountTutorialState
    {
        private readonly ITutorialStateFactory _tutorialStateFactory;

        public MenuThenActivateAccountTutorialState(ITutorialStateFactory tutorialStateFactory)
            : base(TutorialStep.MenuThenActivateAccount)
        {
            _tutorialStateFactory = tutorialStateFactory;
        }

        public override string Id => "20b";
        public override bool HasButton => true;
        public override bool HandleEvents => false;
        public override int? AbsoluteProgressBarValueIncrease => default;
        /// <summary>
        /// Percent increase is 100 with no absolute increase.
        /// </summary>
        public override double? PercentProgressBarValueIncrease => 100;

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_YouCanAlwaysFindTheActivateAccountOptionViaMenuActivateAccount);
        }

        public Task<ITutorialState> MoveToNextStep()
        {
            // The caller receives the factory-created state through ToTaskWithParameter; the
            // machine is not moved from here.
            return _tutorialStateFactory.Create(TutorialStep.IaaFunds).ToTaskWithParameter<ITutorialState>();
        }
    }
}
