/*
 * Tutorial step shown once a position is open. It behaves like the base step view model and adds a
 * click command that switches the symbol overview screen to its positions tab through the injected
 * service.
 */
using Core.Binding.Core;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async.Factories;

namespace Mobile.ViewModels.Tutorial.StepViewModels
{
    public class PositionIsNowOpenStepViewModel : TutorialStepViewModel
    {
        public PositionIsNowOpenStepViewModel(IPositionIsNowOpenTutorialState positionIsNowOpenTutorialState, IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory, ITutorialStateMachine tutorialStateMachine, ITutorialPersistenceService tutorialPersistenceService, IOpenPositionTabForTutorialService openPositionTabForTutorialService, IMobileRelayCommandFactory mobileRelayCommandFactory)
            : base(positionIsNowOpenTutorialState, asyncMobileRelayCommandFactory, tutorialStateMachine, tutorialPersistenceService)
        {
            ThreadAssert.IsMain();

            // The command wraps the service method directly, so each click re-reads the current
            // screen, and a click made on any other screen does nothing.
            ClickCommand = mobileRelayCommandFactory.Create(openPositionTabForTutorialService.MoveToPositionTab);
        }

        public override IMobileCommand ClickCommand { get; }

        public override void Dispose()
        {
            // Disposes the click command created here; the base Dispose only releases its own next
            // command.
            ClickCommand.Dispose();
            base.Dispose();
        }
    }
}
