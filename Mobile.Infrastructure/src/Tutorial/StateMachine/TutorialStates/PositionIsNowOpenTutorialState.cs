/*
 * Tutorial step shown once a position is open, asking the user to view the positions tab. It
 * watches the top view model's tab-change event and moves the state machine to PositionsTabOpened
 * when the current tab becomes a symbol positions tab. If the user does nothing, a one-shot
 * 8-second main-thread timer started in the constructor opens the positions tab itself. Both the
 * timer and the event subscription are released in Dispose.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Implementation.Threading.Timers;
using Core.Tools.Threading.Timers;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Tutorial.StepViewModels;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.Transient, typeof(IPositionIsNowOpenTutorialState))]
    public class PositionIsNowOpenTutorialState : TutorialStateBase, IPositionIsNowOpenTutorialState
    {
        readonly IOpenPositionTabForTutorialService _openPositionTabForTutorialService;
        readonly IPowerConsumingMainThreadTimerFactory _timerFactory;
        readonly ITopViewModelService _topViewModelService;
        readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;

        /// <summary>
        /// Null after the timer has fired, so Dispose must check it before detaching.
        /// </summary>
        IPowerConsumingMainThreadTimer? _timer;

        public PositionIsNowOpenTutorialState(ITopViewModelService topViewModelService,
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy, IPowerConsumingMainThreadTimerFactory timerFactory,
            IOpenPositionTabForTutorialService openPositionTabForTutorialService)
            : base(TutorialStep.PositionIsNowOpen)
        {
            _topViewModelService = topViewModelService;
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            _timerFactory = timerFactory;
            _openPositionTabForTutorialService = openPositionTabForTutorialService;

            _topViewModelService.MainThreadCurrentTabViewModelChanged += OnMainThreadCurrentTabViewModelChanged;
            // The timer starts as soon as the state is constructed, so the 8 seconds count from
            // entering this step.
            StartTimer();
        }

        public override string Id => "8";

        public override string? AnimationFileName => "position_is_now_open.json";

        public override int? AbsoluteProgressBarValueIncrease => 15;

        public override double? PercentProgressBarValueIncrease => null;

        public override System.Threading.Tasks.Task<string> GetText()
        {
            return System.Threading.Tasks.Task.FromResult(MobileStrings
                .Tutorial_GreatYourPositionIsNowOpenPleaseSwipeLeftToViewTheFullListOfYourOpenPositionsOrTapPositionsTab);
        }

        void StartTimer()
        {
            _timer = _timerFactory.Create(ScheduleMode.AfterAction);
            _timer.Interval = TimeSpan.FromSeconds(8);
            _timer.Tick += OnTimerTick;
            _timer.Start();
        }

        void OnTimerTick()
        {
            // The timer is torn down on its first tick, so the automatic tab switch happens at
            // most once.
            _timer.NotNull().Tick -= OnTimerTick;
            _timer.Dispose();
            _timer = null;

            // Opening the tab in code is a fallback for a user who has not switched tabs within 8
            // seconds.
            _openPositionTabForTutorialService.MoveToPositionTab();
        }

        void OnMainThreadCurrentTabViewModelChanged()
        {
            // Changes to any other tab are ignored; only a symbol positions tab moves the tutorial
            // on.
            if (_topViewModelService.MainThreadCurrentTabViewModel is ISymbolPositionsTabViewModel)
            {
                _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.PositionsTabOpened);
            }
        }

        public override void Dispose()
        {
            // The handler is detached before disposal. The timer is already null here if it fired.
            if (_timer != null)
            {
                _timer.Tick -= OnTimerTick;
            }

            _topViewModelService.MainThreadCurrentTabViewModelChanged -= OnMainThreadCurrentTabViewModelChanged;
            _timer?.Dispose();
            base.Dispose();
        }
    }
}
