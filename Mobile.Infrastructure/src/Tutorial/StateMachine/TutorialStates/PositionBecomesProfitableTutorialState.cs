/*
 * Tutorial step explaining that the net P/L turns green once a position becomes profitable. It
 * shows fixed text with a button and does not handle events. Advancing from it creates the Blank
 * step.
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
    [Export(InstanceKind.Transient, typeof(IPositionBecomesProfitableTutorialState))]
    public class PositionBecomesProfitableTutorialState : TutorialStateBase, IPositionBecomesProfitableTutorialState
    {
        readonly ITutorialStateFactory _tutorialStateFactory;

        public PositionBecomesProfitableTutorialState(ITutorialStateFactory tutorialStateFactory)
            : base(TutorialStep.PositionBecomesProfitable)
        {
            _tutorialStateFactory = tutorialStateFactory;
        }

        public override string Id => "11";

        public override bool HasButton => true;

        public override bool HandleEvents => false;

        /// <summary>
        /// Passing this step adds a fixed 3 to the progress bar, and the percentage increase stays
        /// null.
        /// </summary>
        public override int? AbsoluteProgressBarValueIncrease => 3;

        public override double? PercentProgressBarValueIncrease => null;

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_OnceOurPositionBecomesProfitableTheNetPLNumberWillTurnGreen);
        }

        public Task<ITutorialState?> MoveToNextStep()
        {
            // The Blank step is created synchronously and converted to a task to match the
            // asynchronous signature.
            return _tutorialStateFactory.Create(TutorialStep.Blank).ToTaskWithParameter<ITutorialState?>();
        }
    }
}
