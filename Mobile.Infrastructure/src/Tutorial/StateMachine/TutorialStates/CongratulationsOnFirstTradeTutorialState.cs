/*
 * Represents the step shown after the first demo trade; it has a button and a balance line, and it
 * decides asynchronously which step comes next. MoveToNextStep first waits for the live-account
 * provider, then waits for the KYC profile only if a live account exists, and picks the next state
 * from the account and the profile status. Both waits share the private cancellation token, which
 * is cancelled in Dispose.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Extensions;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Accounts;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.FromTestUtils, typeof(ICongratulationsOnFirstTradeTutorialState))]
    public class CongratulationsOnFirstTradeTutorialState : TutorialStateBase, ICongratulationsOnFirstTradeTutorialState
    {
        private readonly IKycProfileRepository _kycProfileRepository;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly ISwitchToLiveAccountProvider _switchToLiveAccountProvider;
        private readonly ITutorialStateFactory _tutorialStateFactory;

        public CongratulationsOnFirstTradeTutorialState(ITutorialStateFactory tutorialStateFactory,
            ISwitchToLiveAccountProvider switchToLiveAccountProvider,
            IKycProfileRepository kycProfileRepository,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory) : base(TutorialStep
            .CongratulationsOnFirstTrade)
        {
            _tutorialStateFactory = tutorialStateFactory;
            _switchToLiveAccountProvider = switchToLiveAccountProvider;
            _kycProfileRepository = kycProfileRepository;
            _privateCancellationToken = privateCancellationTokenFactory.Create();
        }

        #region Tutorial properties

        public override string Id => "15";

        public override bool HasButton => true;

        public override string AnimationFileName => "congratulations_on_first_trade.json";

        public override bool ShowBalanceLine => true;

        public override int? AbsoluteProgressBarValueIncrease => 3;

        public override double? PercentProgressBarValueIncrease => null;

        #endregion

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings
                .Tutorial_ThereWeGoCongratulationsOnYourFirstDemoTrade);
        }

        public async Task<ITutorialState> MoveToNextStep()
        {
            await _switchToLiveAccountProvider.ReadyAsync(_privateCancellationToken.PublicToken);

            var liveAccount = _switchToLiveAccountProvider.Get();

            // Without a live account, the KYC profile is never awaited and the user is offered to
            // create a live account or go back to demo.
            if (liveAccount == null)
            {
                return _tutorialStateFactory.Create(TutorialStep.CreateLiveAccountOrGoBackToDemo);
            }

            await _kycProfileRepository.ReadyAsync(_privateCancellationToken.PublicToken);
            
            // These four statuses lead to DepositAndStartTrading whatever the balance; for
            // example, a Verified profile with a zero balance still goes there.
            switch (_kycProfileRepository.KycProfile.Status)
            {
                case Status.Undefined:
                case Status.Verified:
                case Status.Error:
                case Status.Expired:
                {
                    return _tutorialStateFactory.Create(TutorialStep.DepositAndStartTrading);
                }
            }

            // Any other status falls through to the balance check: a live balance of 0 goes to
            // ActivateAccountAndTopUp, while any other balance, such as 50, goes to
            // ActivateLiveOrGoBackToDemo.
            return _tutorialStateFactory.Create(liveAccount.Balance == 0
                ? TutorialStep.ActivateAccountAndTopUp
                : TutorialStep.ActivateLiveOrGoBackToDemo);
        }

        public override void Dispose()
        {
            // Cancelling the shared token signals any ReadyAsync wait still pending in
            // MoveToNextStep once this state is left.
            _privateCancellationToken.Cancel();
            base.Dispose();
        }
    }
}
