/*
 * Prompts the user to switch to live and advances to the B2B live signup step once navigation
 * reaches a live-account creation screen. The constructor subscribes to the top view model
 * service's TypeOfNavigatableViewModelChanged event and Dispose unsubscribes. The handler is the
 * only place that moves the state machine, which is resolved from its Lazy at that point.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Services.Navigation;
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [ExportAttribute(InstanceKind.SingleInstancePerContainer, typeof(INeedOpenLiveAccountTutorialState))]
    public class NeedOpenLiveAccountTutorialState : TutorialStateBase, INeedOpenLiveAccountTutorialState
    {
        private readonly ITopViewModelService _topViewModelService;
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;

        public NeedOpenLiveAccountTutorialState(ITopViewModelService topViewModelService, Lazy<ITutorialStateMachine> tutorialStateMachineLazy)
            : base(TutorialStep.NeedOpenLiveAccount)
        {
            _topViewModelService = topViewModelService;
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            _topViewModelService.TypeOfNavigatableViewModelChanged += OnTypeOfNavigatableViewModelChanged;
        }

        public override string Id => "16a";
        public override int? AbsoluteProgressBarValueIncrease => default;
        /// <summary>
        /// Percent increase 25, absolute increase null.
        /// </summary>
        public override double? PercentProgressBarValueIncrease => 25;

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings
                .Tutorial_ToStartTradingLiveYouWillNeedToOpenLiveAccountAndTopUpYourBalanceLetsSeeHowItWorksPleaseTapSwitchToLive);
        }

        /// <summary>
        /// Moves only when the navigatable view model type is non-null and assignable to
        /// ICreateLiveAccountViewModel; a null type or any other screen leaves the step as it is.
        /// The state machine Lazy is read only on that match.
        /// </summary>
        private void OnTypeOfNavigatableViewModelChanged()
        {
            if (_topViewModelService.TypeOfNavigatableViewModel is not null
                && _topViewModelService.TypeOfNavigatableViewModel
                    .IsAssignableTo<ICreateLiveAccountViewModel>())
            {
                _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.B2bLiveSignup);
            }
        }

        public override void Dispose()
        {
            // Removing the handler keeps later navigation from moving the machine after disposal.
            _topViewModelService.TypeOfNavigatableViewModelChanged -= OnTypeOfNavigatableViewModelChanged;
            base.Dispose();
        }
    }
}
