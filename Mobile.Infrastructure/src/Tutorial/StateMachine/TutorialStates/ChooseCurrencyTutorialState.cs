/*
 * Represents the tutorial step shown while the user picks the currency for a new live account. It
 * advances only on the outcome of account creation, which the create-live-account controller
 * reports through its events. Success moves the state machine to LiveAccountCreated, and failure
 * ends the tutorial as failed through the unexpected-state service. Both handlers are attached in
 * the constructor and detached in Dispose, so a creation that finishes after this state is
 * disposed no longer affects the tutorial.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.FromTestUtils, typeof(IChooseCurrencyTutorialState))]
    public class ChooseCurrencyTutorialState : TutorialStateBase, IChooseCurrencyTutorialState
    {
        private readonly ICreateLiveTraderAccountController _createLiveTraderAccountController;
        /// <summary>
        /// Lazy, so the state machine is resolved only when one of the handlers asks for a
        /// transition.
        /// </summary>
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;
        private readonly ITutorialUnexpectedStateService _tutorialUnexpectedStateService;

        public ChooseCurrencyTutorialState(ICreateLiveTraderAccountController createLiveTraderAccountController,
            ITutorialUnexpectedStateService tutorialUnexpectedStateService,
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy) : base(TutorialStep.ChooseCurrency)
        {
            _createLiveTraderAccountController = createLiveTraderAccountController;
            _tutorialUnexpectedStateService = tutorialUnexpectedStateService;
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            _createLiveTraderAccountController.Succeeded += OnCreateLiveTraderAccountControllerSucceeded;
            _createLiveTraderAccountController.Failed += OnCreateLiveTraderAccountControllerFailed;
        }

        #region Tutorial properties

        public override string Id => "17a";

        public override int? AbsoluteProgressBarValueIncrease => null;

        public override double? PercentProgressBarValueIncrease => 33.0;

        #endregion

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings
                .Tutorial_PleaseChooseOneCurrencyForAllYourFutureDepositsAndConfirm);
        }

        /// <summary>
        /// The created-account details are not used; reaching success is enough to move on.
        /// </summary>
        private void OnCreateLiveTraderAccountControllerSucceeded(AccountCreatedArgs obj)
        {
            _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.LiveAccountCreated);
        }

        /// <summary>
        /// The error value is dropped and a fixed message is passed instead, so the failure reason
        /// does not reach the unexpected-state service.
        /// </summary>
        private void OnCreateLiveTraderAccountControllerFailed(CreateAccountError createAccountError)
        {
            _tutorialUnexpectedStateService.MoveToFinishedAndFail("Create live account failed");
        }

        public override void Dispose()
        {
            _createLiveTraderAccountController.Succeeded -= OnCreateLiveTraderAccountControllerSucceeded;
            _createLiveTraderAccountController.Failed -= OnCreateLiveTraderAccountControllerFailed;
            base.Dispose();
        }
    }
}
