/*
 * Represents the final choice step, which has no progress bar and moves on by listening to two
 * outside events rather than through a next-step method. A change of login, or navigation to any
 * view model type assignable to ActivateAccountViewModel, makes it ask the state machine to move
 * to End. The constructor subscribes both handlers and Dispose removes them, so the state must be
 * disposed once it is left or the handlers keep firing.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.FromTestUtils, typeof(IActivateLiveOrGoBackToDemoTutorialState))]
    public class ActivateLiveOrGoBackToDemoTutorialState : TutorialStateBase, IActivateLiveOrGoBackToDemoTutorialState
    {
        private readonly ITopViewModelService _topViewModelService;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        /// <summary>
        /// Lazy, so the state machine is only resolved when a transition is actually requested, not
        /// while this state is being constructed.
        /// </summary>
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;

        public ActivateLiveOrGoBackToDemoTutorialState(ITopViewModelService topViewModelService, ITradingAccountInfoRepository tradingAccountInfoRepository, Lazy<ITutorialStateMachine> tutorialStateMachineLazy)
            : base(TutorialStep.ActivateLiveOrGoBackToDemo)
        {
            _topViewModelService = topViewModelService;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            _tradingAccountInfoRepository.TradingAccountInfo.LoginChanged += OnLoginChanged;
            _topViewModelService.TypeOfNavigatableViewModelChanged += OnTypeOfNavigatableViewModelChanged;
        }
        
        #region Tutorial properties

        public override string Id => "21b";

        public override bool HasProgressBar => false;

        public override int? AbsoluteProgressBarValueIncrease => null;

        public override double? PercentProgressBarValueIncrease => null;

        #endregion

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_NowChooseYourDesiredOptionActivateYourLiveAccountOrGoBackToDemoForMorePracticeThankYouAndBestOfLuck);
        }

        /// <summary>
        /// Any login change, whatever the new login is, ends the tutorial.
        /// </summary>
        private void OnLoginChanged()
        {
            _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.End);
        }

        private void OnTypeOfNavigatableViewModelChanged()
        {
            // The type can be null, so it is checked before the assignability test; navigation to
            // any other screen leaves this step in place.
            if (_topViewModelService.TypeOfNavigatableViewModel != null &&
                _topViewModelService.TypeOfNavigatableViewModel.IsAssignableTo<ActivateAccountViewModel>())
            {
                _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.End);
            }
        }

        public override void Dispose()
        {
            _tradingAccountInfoRepository.TradingAccountInfo.LoginChanged -= OnLoginChanged;
            _topViewModelService.TypeOfNavigatableViewModelChanged -= OnTypeOfNavigatableViewModelChanged;
            base.Dispose();
        }
    }
}
