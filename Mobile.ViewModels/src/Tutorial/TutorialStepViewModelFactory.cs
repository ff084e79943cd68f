/*
 * Builds tutorial step view models from tutorial states. As a singleton it receives the shared
 * state machine, persistence service, command factories and tab service once and passes them on.
 * The start state has its own method, which returns the start step view model. Create picks the
 * position-is-now-open subclass for that state and falls back to the plain step view model for any
 * other state.
 */
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Tutorial.StepViewModels;

namespace Mobile.ViewModels.Tutorial
{
    [Export(InstanceKind.Singleton, typeof(ITutorialStepViewModelFactory))]
    public class TutorialStepViewModelFactory : ITutorialStepViewModelFactory
    {
        private readonly IAsyncMobileRelayCommandFactory _asyncMobileRelayCommandFactory;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly IOpenPositionTabForTutorialService _openPositionTabForTutorialService;
        private readonly ITutorialPersistenceService _tutorialPersistenceService;
        private readonly ITutorialStateMachine _tutorialStateMachine;

        public TutorialStepViewModelFactory(
            ITutorialStateMachine tutorialStateMachine,
            IAsyncMobileRelayCommandFactory asyncAsyncMobileRelayCommandFactory,
            ITutorialPersistenceService tutorialPersistenceService,
            IOpenPositionTabForTutorialService openPositionTabForTutorialService,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            // Asserts the main thread, as the constructors of the step view models it creates also
            // do.
            ThreadAssert.IsMain();

            _tutorialStateMachine = tutorialStateMachine;
            _asyncMobileRelayCommandFactory = asyncAsyncMobileRelayCommandFactory;
            _tutorialPersistenceService = tutorialPersistenceService;
            _openPositionTabForTutorialService = openPositionTabForTutorialService;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }

        public IStartStepViewModel CreateStartStepViewModel(IStartTutorialState startTutorialState)
        {
            // The async command factory is passed as the one the start step uses for its start
            // command.
            return new StartStepViewModel(startTutorialState, _tutorialStateMachine, _asyncMobileRelayCommandFactory, _tutorialPersistenceService);
        }

        public ITutorialStepViewModel Create(ITutorialState tutorialState)
        {
            // Type patterns are tried in order, so any new specialised state must go above
            // default, which matches every state, including a start state passed here.
            switch (tutorialState)
            {
                case IPositionIsNowOpenTutorialState positionIsNowOpenState:
                    return new PositionIsNowOpenStepViewModel(positionIsNowOpenState, _asyncMobileRelayCommandFactory, _tutorialStateMachine, _tutorialPersistenceService, _openPositionTabForTutorialService, _mobileRelayCommandFactory);
                default:
                    // Each call makes a new instance; the caller owns it and must dispose it.
                    return new TutorialStepViewModel(tutorialState, _asyncMobileRelayCommandFactory, _tutorialStateMachine, _tutorialPersistenceService);
            }
        }
    }
}
