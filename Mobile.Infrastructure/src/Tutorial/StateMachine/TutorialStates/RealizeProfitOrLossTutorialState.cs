/*
 * Tutorial step explaining that an open position must be closed to realize its profit or loss. It
 * shows fixed text with a button, ignores events and adds 3 to the progress bar. Advancing from it
 * creates the PositionBecomesProfitable step.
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
    [Export(InstanceKind.Transient, typeof(IRealizeProfitOrLossTutorialState))]
    public class RealizeProfitOrLossTutorialState : TutorialStateBase, IRealizeProfitOrLossTutorialState
    {
        readonly ITutorialStateFactory _tutorialStateFactory;

        public RealizeProfitOrLossTutorialState(ITutorialStateFactory tutorialStateFactory)
            : base(TutorialStep.CloseTheOpenPosition)
        {
            _tutorialStateFactory = tutorialStateFactory;
        }

        public override string Id => "10";

        public override bool HasButton => true;

        public override bool HandleEvents => false;

        public override int? AbsoluteProgressBarValueIncrease => 3;

        public override double? PercentProgressBarValueIncrease => null;

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_AtSomePointWeHaveToCloseTheOpenPositionInOrderToRealizeTheProfitOrLoss);
        }

        public Task<ITutorialState?> MoveToNextStep()
        {
            // The next state is created synchronously by the factory and converted to a task for
            // the asynchronous contract.
            return _tutorialStateFactory.Create(TutorialStep.PositionBecomesProfitable).ToTaskWithParameter<ITutorialState?>();
        }
    }
}
