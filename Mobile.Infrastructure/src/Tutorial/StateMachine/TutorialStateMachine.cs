using Core.Container.Attributes;
using System;
using System.Threading.Tasks;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;

namespace Mobile.Infrastructure.Tutorial.StateMachine
{
    /// <summary>
    /// Starts at the persisted step. Every change stores the new step, raises StateChanged with
    /// the old and the new state, and then disposes the old state.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(ITutorialStateMachine))]
    public class TutorialStateMachine : ITutorialStateMachine, IDisposable
    {
        private readonly ITutorialStateFactory _tutorialStateFactory;
        private readonly ITutorialPersistenceService _tutorialPersistenceService;

        public TutorialStateMachine(ITutorialStateFactory tutorialStateFactory, ITutorialPersistenceService tutorialPersistenceService)
        {
            _tutorialStateFactory = tutorialStateFactory;
            _tutorialPersistenceService = tutorialPersistenceService;
            State = _tutorialStateFactory.Create(_tutorialPersistenceService.CurrentStep);
        }

        public ITutorialState State { get; private set; }

        public event Action<ITutorialState, ITutorialState> StateChanged;

        public async Task MoveToNextStepAsync()
        {
            // Only a state that knows its successor can advance; any other state stays.
            if (!(State is ITutorialStateWithMoveToNext stateWithMoveToNext))
            {
                return;
            }

            var nextState = await stateWithMoveToNext.MoveToNextStep();

            SetState(nextState);
        }

        public void MoveTo(TutorialStep tutorialStep)
        {
            SetState(_tutorialStateFactory.Create(tutorialStep));
        }

        private void SetState(ITutorialState newState)
        {
            var oldState = State;
            State = newState;
            _tutorialPersistenceService.CurrentStep = newState.TutorialStep;

            StateChanged?.Invoke(oldState, newState);

            oldState?.Dispose();
        }

        public void Dispose()
        {
            State?.Dispose();
        }
    }
}
