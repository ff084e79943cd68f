/*
 * Tutorial step for the losing branch, telling the user to close the position and take the loss.
 * Constructing the state stores "negative" as the trade result in tutorial persistence. Its button
 * leads to the ClosePosition step.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.Transient, typeof(IRealizeOurLossTutorialState))]
    public class RealizeOurLossTutorialState : TutorialStateBase, IRealizeOurLossTutorialState
    {
        readonly ITutorialStateFactory _tutorialStateFactory;

        public RealizeOurLossTutorialState(ITutorialStateFactory tutorialStateFactory,
            ITutorialPersistenceService tutorialPersistenceService)
            : base(TutorialStep.DoSomethingForNow)
        {
            _tutorialStateFactory = tutorialStateFactory;

            // This is a side effect of construction, so simply creating the state overwrites any
            // previously stored trade result.
            tutorialPersistenceService.TradeResult = "negative";
        }

        public override string Id => "13b_1";

        public override bool HasButton => true;

        public override int? AbsoluteProgressBarValueIncrease => 3;

        public override double? PercentProgressBarValueIncrease => null;

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_TheMarketDoesntAlwaysMoveAsWeWantItToLetsNotWasteTimeCloseThePositionAndRealizeOurLossForNow);
        }

        public Task<ITutorialState?> MoveToNextStep()
        {
            // ClosePosition follows on this branch. The factory result is converted to a task to
            // match the asynchronous signature.
            return _tutorialStateFactory.Create(TutorialStep.ClosePosition).ToTaskWithParameter<ITutorialState?>();
        }
    }
}
