/*
 * Singleton factory that returns a new tutorial view model on each Create call. It hands each one
 * the shared step factory, availability source, top view model service and state machine it
 * received by injection.
 */
using Core.Container.Attributes;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Tutorial
{
    [Export(InstanceKind.Singleton, typeof(ITutorialViewModelFactory))]
    public class TutorialViewModelFactory : ITutorialViewModelFactory
    {
        private readonly ITopViewModelService _topViewModelService;
        private readonly ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;
        private readonly ITutorialStateMachine _tutorialStateMachine;
        private readonly ITutorialStepViewModelFactory _tutorialStepViewModelFactory;

        public TutorialViewModelFactory(ITutorialStepViewModelFactory tutorialStepViewModelFactory, ITutorialPersistenceService tutorialPersistenceService, ITutorialAvailabilityValueSource tutorialAvailabilityValueSource, ITopViewModelService topViewModelService, ITutorialStateMachine tutorialStateMachine)
        {
            _tutorialStepViewModelFactory = tutorialStepViewModelFactory;
            _tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;
            _topViewModelService = topViewModelService;
            _tutorialStateMachine = tutorialStateMachine;
        }

        public ITutorialViewModel Create()
        {
            // Each returned instance subscribes to events of these shared services in its
            // constructor, so the caller must dispose it to detach them.
            return new TutorialViewModel(_tutorialStepViewModelFactory, _tutorialAvailabilityValueSource, _topViewModelService, _tutorialStateMachine);
        }
    }
}
