/*
 * Restarts the tutorial from the menu. It closes the main menu, records "menu" as where the
 * tutorial was shown from, then moves the tutorial state machine to the step after the welcome
 * step.
 */
using Core.Container.Attributes;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.TestTools;

namespace Mobile.ViewModels.TestTools.Tutorial
{
    [Export(InstanceKind.Transient, typeof(IResetTutorialCommand))]
    public class ResetTutorialCommand : MobileCommandBase, IResetTutorialCommand
    {
        private readonly IMainMenuVisibilityService _mainMenuVisibilityService;
        private readonly ITutorialPersistenceService _tutorialPersistenceService;
        private readonly ITutorialStateMachine _tutorialStateMachine;

        public ResetTutorialCommand(ITutorialStateMachine tutorialStateMachine, IMainMenuVisibilityService mainMenuVisibilityService, ITutorialPersistenceService tutorialPersistenceService) : base(true)
        {
            _tutorialStateMachine = tutorialStateMachine;
            _mainMenuVisibilityService = mainMenuVisibilityService;
            _tutorialPersistenceService = tutorialPersistenceService;
        }

        protected override void ExecuteForMainThread()
        {
            // The menu is closed and ShownFrom is set before MoveTo, so both are already in place
            // when the state machine changes step.
            _mainMenuVisibilityService.IsOpened = false;
            _tutorialPersistenceService.ShownFrom = "menu";
            _tutorialStateMachine.MoveTo(TutorialStep.StepAfterWelcome);
        }
    }
}
