/*
 * Waits for the user to log into a live trading account and then moves the tutorial to the
 * free-to-start-trading step. It subscribes to LoginChanged on the repository's current
 * TradingAccountInfo in the constructor and removes that handler in Dispose, so advancing from
 * this step rests on that event.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [ExportAttribute(InstanceKind.SingleInstancePerContainer, typeof(ILetsSwitchToLiveAccountTutorialState))]
    public class LetsSwitchToLiveAccountTutorialState : TutorialStateBase, ILetsSwitchToLiveAccountTutorialState
    {
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;

        public LetsSwitchToLiveAccountTutorialState(ITradingAccountInfoRepository tradingAccountInfoRepository, Lazy<ITutorialStateMachine> tutorialStateMachineLazy)
            : base(TutorialStep.LetsSwitchToLiveAccount)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            _tradingAccountInfoRepository.TradingAccountInfo.LoginChanged += OnLoginChanged;
        }

        public override string Id => "16d";
        public override int? AbsoluteProgressBarValueIncrease => default;
        public override double? PercentProgressBarValueIncrease => 100;

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_NowThatYouAreDoneWithTheBasicsLetsSwitchToYourLiveAccount);
        }

        /// <summary>
        /// Async void event handler that awaits ReadyAsync so Type is read only after the
        /// repository is ready. A login change to a non-Live account leaves the step unchanged, and
        /// each change to Live triggers a MoveTo.
        /// </summary>
        private async void OnLoginChanged()
        {
            await _tradingAccountInfoRepository.ReadyAsync();
            if (_tradingAccountInfoRepository.TradingAccountInfo.Type != EnvironmentType.Live)
            {
                return;
            }

            _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.FreeToStartTrading);
        }

        public override void Dispose()
        {
            // Unsubscribing here keeps a later login change from moving the machine after this
            // state is disposed.
            _tradingAccountInfoRepository.TradingAccountInfo.LoginChanged -= OnLoginChanged;
            base.Dispose();
        }
    }
}
