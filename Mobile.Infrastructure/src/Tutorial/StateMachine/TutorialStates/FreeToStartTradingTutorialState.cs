/*
 * Shows the closing message for users with deposited funds and, when its button, labelled with
 * MobileStrings.Finish, is pressed, returns a newly created Finish state that ends the tutorial.
 * The next state comes from the injected tutorial state factory.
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
    [ExportAttribute(InstanceKind.SingleInstancePerContainer, typeof(IFreeToStartTradingTutorialState))]
    public class FreeToStartTradingTutorialState : TutorialStateBase, IFreeToStartTradingTutorialState
    {
        private readonly ITutorialStateFactory _tutorialStateFactory;

        public FreeToStartTradingTutorialState(ITutorialStateFactory tutorialStateFactory)
            : base(TutorialStep.FreeToStartTrading)
        {
            _tutorialStateFactory = tutorialStateFactory;
        }

        public override string Id => "17d";
        public override bool HasButton => true;
        public override string ButtonName => MobileStrings.Finish;
        /// <summary>
        /// Both increases are null, the default for the nullable types, so neither progress
        /// increase is given a value here.
        /// </summary>
        public override int? AbsoluteProgressBarValueIncrease => default;
        public override double? PercentProgressBarValueIncrease => default;

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_SinceYouHaveSomeDepositedFundsYouAreFreeToStartTradingBestOfLuck);
        }

        /// <summary>
        /// Returns the state rather than moving the machine; the caller receives it through the
        /// Task wrapper from ToTaskWithParameter.
        /// </summary>
        public Task<ITutorialState> MoveToNextStep()
        {
            return _tutorialStateFactory.Create(TutorialStep.Finish).ToTaskWithParameter<ITutorialState>();
        }
    }
}
