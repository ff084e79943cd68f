/*
 * Default view model for one tutorial step. It copies display settings from the tutorial state
 * once at construction, reads the progress bar value from persistence, and loads the step text
 * asynchronously. Its next command can run only once, and it advances the state machine only when
 * the state supports moving to the next step. Subclasses may override ClickCommand and Dispose.
 */
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Extensions;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Tutorial.StepViewModels
{
    public class TutorialStepViewModel : ViewModel, ITutorialStepViewModel
    {
        private readonly ITutorialStateMachine _tutorialStateMachine;
        /// <summary>
        /// Set on the first run of NextCommand and never reset, which disables the command for the
        /// rest of this view model's life.
        /// </summary>
        private bool _isMoveToNextCommandExecuted;
        private string _text;

        public TutorialStepViewModel(ITutorialState tutorialState, IAsyncMobileRelayCommandFactory mobileRelayCommandFactory, ITutorialStateMachine tutorialStateMachine, ITutorialPersistenceService tutorialPersistenceService)
        {
            ThreadAssert.IsMain();
            State = tutorialState;
            _tutorialStateMachine = tutorialStateMachine;

            HasButton = tutorialState.HasButton;
            HasProgressBar = tutorialState.HasProgressBar;
            ButtonName = tutorialState.ButtonName;
            HandleEvents = tutorialState.HandleEvents;
            LottieFileName = tutorialState.AnimationFileName;
            ShowBalanceLine = tutorialState.ShowBalanceLine;
            // ProgressBarValue is get-only, so it keeps the value read here.
            ProgressBarValue = tutorialPersistenceService.ProgressBarValue;
            NextCommand = mobileRelayCommandFactory.Create(MoveToNext, CanMoveToNext);
            // GetText is async void, so the constructor returns before Text is set; Text raises
            // its change notification through SetProperty when the text arrives.
            GetText();
        }

        public IAsyncMobileRelayCommand NextCommand { get; }
        /// <summary>
        /// Base steps have no click action; subclasses override this.
        /// </summary>
        public virtual IMobileCommand ClickCommand => null;

        public ITutorialState State { get; }

        public bool HandleEvents { get; }

        public bool ShowBalanceLine { get; }

        public string LottieFileName { get; }

        public bool HasButton { get; }

        public string ButtonName { get; }

        public bool HasProgressBar { get; }

        public int ProgressBarValue { get; }

        public string Text
        {
            get => _text;
            private set => SetProperty(ref _text, value);
        }

        private bool CanMoveToNext()
        {
            return !_isMoveToNextCommandExecuted;
        }

        private async Task MoveToNext()
        {
            _isMoveToNextCommandExecuted = true;
            NextCommand.RaiseCanExecuteChanged();
            // States that do not implement ITutorialStateWithMoveToNext still disable the button
            // but leave the state machine where it is.
            if (State is ITutorialStateWithMoveToNext)
            {
                await _tutorialStateMachine.MoveToNextStepAsync();
            }
        }

        private async void GetText()
        {
            Text = await State.GetText().HandleCancellation();
        }

        public virtual void Dispose()
        {
            // Only NextCommand is owned here; overriding classes dispose their own commands and
            // then call this.
            NextCommand.Dispose();
        }
    }
}
