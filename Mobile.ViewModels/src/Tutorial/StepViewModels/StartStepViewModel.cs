/*
 * First tutorial step, offering to start or skip the tutorial. Both actions set one shared flag
 * that disables the start command, so the user can start only once. Start moves the state machine
 * to the next step asynchronously, and not-now moves it straight to the no-step state.
 */
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async.Factories;

namespace Mobile.ViewModels.Tutorial.StepViewModels
{
    [Export(InstanceKind.Transient, typeof(IStartStepViewModel))]
    public class StartStepViewModel : TutorialStepViewModel, IStartStepViewModel
    {
        private readonly ITutorialStateMachine _tutorialStateMachine;
        /// <summary>
        /// Set by either action and never cleared; CanStart reads it.
        /// </summary>
        private bool _isAnyCommandExecuted;

        public StartStepViewModel(IStartTutorialState startTutorialState, ITutorialStateMachine tutorialStateMachine, IAsyncMobileRelayCommandFactory mobileRelayCommandFactory, ITutorialPersistenceService tutorialPersistenceService)
            : base(startTutorialState, mobileRelayCommandFactory, tutorialStateMachine, tutorialPersistenceService)
        {
            ThreadAssert.IsMain();
            _tutorialStateMachine = tutorialStateMachine;
            StartCommand = mobileRelayCommandFactory.Create(StartTutorial, CanStart);
            NotNowCommand = new MobileRelayCommand(NotNow);
        }

        public IMobileCommand StartCommand { get; }
        public IMobileCommand NotNowCommand { get; }

        private bool CanStart()
        {
            return !_isAnyCommandExecuted;
        }

        private void NotNow()
        {
            _isAnyCommandExecuted = true;
            // Raised before the state change, so the start button is disabled before the state
            // machine switches steps.
            StartCommand.RaiseCanExecuteChanged();
            _tutorialStateMachine.MoveTo(TutorialStep.NoStep);
        }

        private async Task StartTutorial()
        {
            // The flag is set and announced before awaiting, so a second tap during the await
            // finds CanStart false.
            _isAnyCommandExecuted = true;
            StartCommand.RaiseCanExecuteChanged();
            await _tutorialStateMachine.MoveToNextStepAsync();
        }

        public override void Dispose()
        {
            StartCommand.Dispose();
            NotNowCommand.Dispose();
            base.Dispose();
        }
    }
}
