/*
 * Handles the step that asks the user to switch to the live account by tapping a highlighted area.
 * It has no button path. Instead, the constructor subscribes to LoginChanged on the trading
 * account info, and every login change runs OnLoginChanged. That handler waits for the account
 * info to be ready, ignores anything that is not a Live environment, then waits for the KYC
 * profile and maps its status to the next step through the lazily resolved state machine. Dispose
 * removes the subscription, and the step reports a 33 percent progress increase.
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
using Mobile.LocalizedStrings;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.PerGraph, typeof(ISwitchToLiveByTappingHighlightedAreaTutorialState))]
    public class SwitchToLiveByTappingHighlightedAreaTutorialState : TutorialStateBase, ISwitchToLiveByTappingHighlightedAreaTutorialState
    {
        private readonly IKycProfileRepository _kycProfileRepository;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        /// <summary>
        /// The state machine is read only inside the handler, so it is not resolved when this state
        /// is constructed.
        /// </summary>
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;

        public SwitchToLiveByTappingHighlightedAreaTutorialState(IKycProfileRepository kycProfileRepository, ITradingAccountInfoRepository tradingAccountInfoRepository, Lazy<ITutorialStateMachine> tutorialStateMachineLazy)
            : base(TutorialStep.SwitchToLiveByTappingHighlightedArea)
        {
            _kycProfileRepository = kycProfileRepository;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            // This subscription is made for every instance and must stay paired with the
            // unsubscription in Dispose.
            _tradingAccountInfoRepository.TradingAccountInfo.LoginChanged += OnLoginChanged;
        }

        #region Properties

        public override string Id => "17b";
        public override int? AbsoluteProgressBarValueIncrease => null;
        public override double? PercentProgressBarValueIncrease => 33;

        #endregion

        #region Methods

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_PleaseSwitchToYourLiveAccountByTappingOnTheHighlightedArea);
        }

        /// <summary>
        /// Because this handler is async void, the event raiser does not wait for the readiness
        /// checks or the transition to finish.
        /// </summary>
        private async void OnLoginChanged()
        {
            // PublicCancellationToken.None means this wait is not cut short when the state is
            // disposed.
            await _tradingAccountInfoRepository.ReadyAsync(PublicCancellationToken.None);
            // For example, switching to a demo login returns here and leaves the tutorial on this
            // step.
            if (_tradingAccountInfoRepository.TradingAccountInfo.Type != EnvironmentType.Live)
            {
                return;
            }

            var tutorialStateMachine = _tutorialStateMachineLazy.Value;
            await _kycProfileRepository.ReadyAsync(PublicCancellationToken.None);
            // Approved or Submitted leads to account activation. PendingApproval leads to the
            // waiting-for-verification step. Rejected or Expired leads to ThankYouForFillingKyc.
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
                    // Any other status value throws from inside the async void handler.
                    throw new ArgumentException(_kycProfileRepository.KycProfile.Status.ToString());
            }
        }

        public override void Dispose()
        {
            _tradingAccountInfoRepository.TradingAccountInfo.LoginChanged -= OnLoginChanged;
            base.Dispose();
        }

        #endregion
    }
}
