/*
 * Handles the ChooseCurrency step by checking whether the user is now on a live account. The check
 * runs once from the constructor and again after each login change. When the account is Live, the
 * KYC status picks the next step through the lazily resolved state machine, using the same mapping
 * as the switch-to-live step. Non-live accounts leave the step unchanged. The class overrides
 * neither Id nor GetText, so both stay null from the base, and its absolute progress increase is
 * 0.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Account;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Extensions;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.PerGraph, typeof(ITransitionFromChooseCurrencyTutorialState))]
    public class TransitionFromChooseCurrencyTutorialState : TutorialStateBase, ITransitionFromChooseCurrencyTutorialState
    {
        private readonly IKycProfileRepository _kycProfileRepository;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;

        #region Constructors

        public TransitionFromChooseCurrencyTutorialState(IKycProfileRepository kycProfileRepository,
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy, ITradingAccountInfoRepository tradingAccountInfoRepository) 
        : base(TutorialStep.ChooseCurrency)
        {
            _kycProfileRepository = kycProfileRepository;
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            // The subscription is made before the first check, so a login change during
            // construction still triggers a check.
            _tradingAccountInfoRepository.TradingAccountInfo.LoginChanged += OnLoginChanged;
            // Because MoveToSuitableState is async void, the constructor continues past it at its
            // first await that does not complete at once. A transition can therefore happen after
            // this state has been returned.
            MoveToSuitableState();
        }

        #endregion

        #region Properties

        public override int? AbsoluteProgressBarValueIncrease => 0;
        public override double? PercentProgressBarValueIncrease => null;

        #endregion

        #region Methods

        /// <summary>
        /// Each login change repeats the same check that the constructor ran.
        /// </summary>
        private void OnLoginChanged()
        {
            MoveToSuitableState();
        }

        private async void MoveToSuitableState()
        {
            // The wait uses PublicCancellationToken.None, so it is not cancelled when the state is
            // disposed.
            await _tradingAccountInfoRepository.ReadyAsync(PublicCancellationToken.None);
            if (_tradingAccountInfoRepository.TradingAccountInfo.Type != EnvironmentType.Live)
            {
                return;
            }

            var tutorialStateMachine = _tutorialStateMachineLazy.Value;
            await _kycProfileRepository.ReadyAsync(PublicCancellationToken.None);
            // Approved or Submitted leads to activation. PendingApproval leads to waiting for
            // verification. Rejected or Expired leads to ThankYouForFillingKyc.
            switch (_kycProfileRepository.KycProfile.Status)
            {
                case Status.Approved:
                case Status.Submitted:
                    tutorialStateMachine.MoveTo(TutorialStep.YouHaveToActivateAccount);
                    break;
                case Status.PendingApproval:
                    tutorialStateMachine.MoveTo(TutorialStep.YourCentIdVerificationDocumentsAreBeingVerifiedAtTheMomentWaitForApproval);
                    break;
                case Status.Rejected:
                case Status.Expired:
                    tutorialStateMachine.MoveTo(TutorialStep.ThankYouForFillingKyc);
                    break;
                default:
                    // Any other status throws inside the async void method, where no caller awaits
                    // it.
                    throw new ArgumentException(_kycProfileRepository.KycProfile.Status.ToString());
            }
        }

        public override void Dispose()
        {
            // This removes the subscription made in the constructor. Checks already in flight keep
            // running.
            _tradingAccountInfoRepository.TradingAccountInfo.LoginChanged -= OnLoginChanged;
            base.Dispose();
        }

        #endregion
    }
}
