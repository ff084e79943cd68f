/*
 * Ends the tutorial on an unexpected error. It moves the tutorial state machine to
 * FinishedAndFail, logs the message with the step that was current, and shows an error message box
 * asking the user to relaunch.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(typeof(ITutorialUnexpectedStateService))]
    public class TutorialUnexpectedStateService : ITutorialUnexpectedStateService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("TutorialUnexpectedStateService");

        private readonly IDialogService _dialogService;

        /// <summary>
        /// The state machine is resolved only when MoveToFinishedAndFail first reads Value, not at
        /// construction.
        /// </summary>
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;

        public TutorialUnexpectedStateService(Lazy<ITutorialStateMachine> tutorialStateMachineLazy, IDialogService dialogService)
        {
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            _dialogService = dialogService;
        }

        public void MoveToFinishedAndFail(string errorMessage)
        {
            var tutorialStateMachine = _tutorialStateMachineLazy.Value;
            // The state is read before MoveTo, so the log names the step where the error happened
            // rather than FinishedAndFail.
            var currentState = tutorialStateMachine.State;
            tutorialStateMachine.MoveTo(TutorialStep.FinishedAndFail);
            _logger.DevError($"{errorMessage}, CurrentStep: {currentState.TutorialStep}");
            // The returned task is not awaited, so this method returns without waiting for the
            // dialog to close.
            _dialogService.ShowMessageBoxAsync(MobileStrings.Error_WithExclamationPoint, MobileStrings.ErrorReportHasBeenSent_PleaseRelaunchApplication, MobileStrings.OK, PublicCancellationToken.None);
        }
    }
}
