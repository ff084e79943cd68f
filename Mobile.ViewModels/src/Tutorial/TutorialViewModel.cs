/*
 * Hosts the tutorial overlay. It keeps at most one start step view model and one regular step view
 * model in line with the tutorial state machine, the tutorial availability flag and the current
 * top screen. A change in any of the three triggers UpdateCurrentStepViewModel. When the tutorial
 * is unavailable or the current screen does not list the current step, both view models are
 * cleared. When the existing view model's step already matches, it is kept. Otherwise the step
 * factory makes a new one. The property setters dispose the replaced view model and refresh the
 * calculated flags the view binds to.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Tutorial.StepViewModels;

namespace Mobile.ViewModels.Tutorial
{
    [Export(InstanceKind.Transient, typeof(ITutorialViewModel))]
    public class TutorialViewModel : ViewModel, ITutorialViewModel
    {
        private readonly ICalculatedField<bool> _handleEvents;
        private readonly ICalculatedField<bool> _showBalanceLine;
        private readonly ICalculatedField<bool> _showTutorial;
        private readonly ITopViewModelService _topViewModelService;
        private readonly ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;
        private readonly ITutorialStateMachine _tutorialStateMachine;
        private readonly ITutorialStepViewModelFactory _tutorialStepViewModelFactory;
        private IStartStepViewModel _startStepViewModel;
        private ITutorialStepViewModel _tutorialStepViewModel;

        public TutorialViewModel(ITutorialStepViewModelFactory tutorialStepViewModelFactory,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource,
            ITopViewModelService topViewModelService,
            ITutorialStateMachine tutorialStateMachine)
        {
            _tutorialStepViewModelFactory = tutorialStepViewModelFactory;
            _tutorialStateMachine = tutorialStateMachine;
            // This subscription and the two below are removed only in Dispose, so the view model
            // keeps reacting until it is disposed.
            _tutorialStateMachine.StateChanged += OnTutorialStateMachineStateChanged;
            _tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;
            _topViewModelService = topViewModelService;
            _tutorialAvailabilityValueSource.Invalidated += OnTutorialAvailabilityValueSourceInvalidated;
            // The two optional parameters let this change event call UpdateCurrentStepViewModel
            // directly; their values are ignored.
            _topViewModelService.TabOrNavigatableViewModelChanged += UpdateCurrentStepViewModel;

            _showTutorial = CalculatedFields.CreateCalculatedField(
                this,
                nameof(ShowTutorial),
                () => TutorialStepViewModel != null || StartStepViewModel != null);
            _showBalanceLine = CalculatedFields.CreateCalculatedField(
                this,
                nameof(ShowBalanceLine),
                () => TutorialStepViewModel?.ShowBalanceLine == true);
            _handleEvents = CalculatedFields.CreateCalculatedField(
                this,
                nameof(HandleEvents),
                () => TutorialStepViewModel?.HandleEvents == true);

            // Runs only after the calculated fields exist, because the property setters it
            // triggers refresh them.
            UpdateCurrentStepViewModel();
        }

        public ITutorialStepViewModel TutorialStepViewModel
        {
            get => _tutorialStepViewModel;
            private set
            {
                if (_tutorialStepViewModel == value)
                {
                    return;
                }

                // The previous step view model is disposed as soon as it is replaced, so no caller
                // may keep using it.
                _tutorialStepViewModel?.Dispose();
                _tutorialStepViewModel = value;
                _showTutorial.Refresh();
                _showBalanceLine.Refresh();
                _handleEvents.Refresh();
                RaisePropertyChanged(nameof(TutorialStepViewModel));
            }
        }

        public IStartStepViewModel StartStepViewModel
        {
            get => _startStepViewModel;
            private set
            {
                if (_startStepViewModel == value)
                {
                    return;
                }

                _startStepViewModel?.Dispose();
                _startStepViewModel = value;
                _showTutorial.Refresh();
                RaisePropertyChanged(nameof(StartStepViewModel));
            }
        }

        public bool ShowTutorial => _showTutorial.Value;

        public bool ShowBalanceLine => _showBalanceLine.Value;
        public bool HandleEvents => _handleEvents.Value;

        private void OnTutorialStateMachineStateChanged(ITutorialState previousState, ITutorialState newState)
        {
            UpdateCurrentStepViewModel();
        }

        private void OnTutorialAvailabilityValueSourceInvalidated()
        {
            UpdateCurrentStepViewModel();
        }

        private void UpdateCurrentStepViewModel(object prev = null, object current = null)
        {
            // Example: on a screen whose SupportedSteps lacks the current step, both view models
            // are cleared and disposed even though the tutorial is running.
            if (!_tutorialAvailabilityValueSource.Value || !CanShowOnCurrentTab())
            {
                StartStepViewModel = null;
                TutorialStepViewModel = null;
                return;
            }

            // These same-step checks keep the existing view model, so repeated events for one step
            // do not reset its commands or its run-once flags.
            if (StartStepViewModel != null && StartStepViewModel.State.TutorialStep == _tutorialStateMachine.State.TutorialStep)
            {
                return;
            }

            if (TutorialStepViewModel != null && TutorialStepViewModel.State.TutorialStep == _tutorialStateMachine.State.TutorialStep)
            {
                return;
            }

            switch (_tutorialStateMachine.State)
            {
                case IStartTutorialState startTutorialState:
                    // The new start view model is set before the step view model is cleared, so
                    // ShowTutorial stays true through the switch.
                    StartStepViewModel = _tutorialStepViewModelFactory.CreateStartStepViewModel(startTutorialState);
                    TutorialStepViewModel = null;
                    break;
                // The empty state shows no tutorial view.
                case IEmptyTutorialState emptyTutorialState:
                    StartStepViewModel = null;
                    TutorialStepViewModel = null;
                    break;
                default:
                    StartStepViewModel = null;
                    TutorialStepViewModel = _tutorialStepViewModelFactory.Create(_tutorialStateMachine.State);
                    break;
            }
        }

        private bool CanShowOnCurrentTab()
        {
            // Screens that do not implement IViewModelWithTutorial never show the tutorial.
            return _topViewModelService.TabOrNavigatableViewModel is IViewModelWithTutorial viewModel &&
                   viewModel.SupportedSteps.Contains(_tutorialStateMachine.State.TutorialStep);
        }

        /// <summary>
        /// Writes the fields directly instead of using the setters, so disposal raises no change
        /// notifications and refreshes no calculated fields.
        /// </summary>
        private void DisposeViewModels()
        {
            _startStepViewModel?.Dispose();
            _startStepViewModel = null;
            _tutorialStepViewModel?.Dispose();
            _tutorialStepViewModel = null;
        }

        public void Dispose()
        {
            // Handlers are detached before the child view models are disposed, so no later event
            // can create a new step view model.
            _topViewModelService.TabOrNavigatableViewModelChanged -= UpdateCurrentStepViewModel;
            _tutorialStateMachine.StateChanged -= OnTutorialStateMachineStateChanged;
            _tutorialAvailabilityValueSource.Invalidated -= OnTutorialAvailabilityValueSourceInvalidated;
            DisposeViewModels();
        }
    }
}
