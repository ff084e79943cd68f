/*
 * Handles the step that waits to see whether the tutorial position makes a profit. The constructor
 * starts an async lookup of the position, and if that lookup returns null, no timer is started.
 * Otherwise a one-shot initial timer runs for TutorialInitialTimer seconds. On its tick, a
 * positive NetProfit moves to PositionIsInProfits; any other value starts a one-shot common timer
 * of TutorialCommonTimer seconds, whose tick moves to the step that GetAfterWaitingTutorialStep
 * picks for the position. Dispose unhooks and disposes whichever timer exists and cancels the
 * lookup token.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Domain.Trading.Positions;
using Mobile.Infrastructure.Extensions;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.PerGraph, typeof(IWaitForProfitTutorialState))]
    public class WaitForProfitTutorialState : TutorialStateBase, IWaitForProfitTutorialState
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IGetPositionOrMoveToFinishedStateService _getPositionOrMoveToFinishedStateService;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly IPowerConsumingMainThreadTimerFactory _timerFactory;
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;

        /// <summary>
        /// Each timer field is null except while its timer is running. The tick handlers and
        /// Dispose rely on that.
        /// </summary>
        private IPowerConsumingMainThreadTimer _commonTimer;
        private IPowerConsumingMainThreadTimer _initialTimer;
        /// <summary>
        /// This is set once by the lookup and read at both ticks. The profit is therefore read at
        /// tick time, not at lookup time.
        /// </summary>
        private IPosition _position;

        #region Constructors

        public WaitForProfitTutorialState(IGetPositionOrMoveToFinishedStateService getPositionOrMoveToFinishedStateService,
            IPowerConsumingMainThreadTimerFactory timerFactory, Lazy<ITutorialStateMachine> tutorialStateMachineLazy,
            IBuildConfiguration buildConfiguration, IPrivateCancellationTokenFactory privateCancellationTokenFactory) 
        : base(TutorialStep.WaitForProfit)
        {
            _getPositionOrMoveToFinishedStateService = getPositionOrMoveToFinishedStateService;
            _timerFactory = timerFactory;
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            _buildConfiguration = buildConfiguration;
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            // The constructor returns before the lookup finishes, because the method is async
            // void.
            StartInitialTimerIfPositionExists();
        }

        #endregion

        #region Properties

        public override string Id => "12";
        public override bool HandleEvents => false;
        public override string AnimationFileName => "wait_for_profit.json";
        public override int? AbsoluteProgressBarValueIncrease => 0;
        public override double? PercentProgressBarValueIncrease => null;

        #endregion

        #region Methods

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_LetsWaitLittleBitForProfit);
        }

        private async void StartInitialTimerIfPositionExists()
        {
            // The lookup gets the private token's public side, which Dispose cancels.
            _position = await _getPositionOrMoveToFinishedStateService.GetPositionOrMoveToFinishedState(_privateCancellationToken.PublicToken);
            if (_position == null)
            {
                return;
            }
            _initialTimer = _timerFactory.Create();
            // The setting is in seconds. For example, a value of 5 gives a five-second wait.
            _initialTimer.Interval = TimeSpan.FromSeconds(_buildConfiguration.TutorialInitialTimer);
            _initialTimer.Tick += OnInitialTimerTick;
            _initialTimer.Start();
        }

        private void OnInitialTimerTick()
        {
            // The handler is unhooked and the timer disposed and cleared first, so each timer
            // fires only once and Dispose will not touch it again.
            _initialTimer.NotNull().Tick -= OnInitialTimerTick;
            _initialTimer.Dispose();
            _initialTimer = null;
            if (_position != null)
            {
                // Only a strictly positive value counts. A NetProfit of 0 or -2 falls through to
                // the second wait.
                if (_position.Profits.NetProfit > 0)
                {
                    _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.PositionIsInProfits);
                    return;
                }
            }
            
            // For example, with settings of 5 and 10 seconds and a losing position, the transition
            // happens about 15 seconds after the lookup completes.
            CreateCommonTimerAndStart();
        }

        private void CreateCommonTimerAndStart()
        {
            _commonTimer = _timerFactory.Create();
            _commonTimer.Interval = TimeSpan.FromSeconds(_buildConfiguration.TutorialCommonTimer);
            _commonTimer.Tick += OnCommonTimerTick;
            _commonTimer.Start();
        }

        private void OnCommonTimerTick()
        {
            _commonTimer.NotNull().Tick -= OnCommonTimerTick;
            _commonTimer.Dispose();
            _commonTimer = null;
            // _position is not null here, because the common timer starts only from the initial
            // tick, and the initial timer exists only after the lookup returned a position.
            _tutorialStateMachineLazy.Value.MoveTo(_position.GetAfterWaitingTutorialStep());
        }

        public override void Dispose()
        {
            // Handlers are detached before disposal, so a timer that is already being torn down
            // cannot call back into a disposed state.
            if (_initialTimer != null)
            {
                _initialTimer.Tick -= OnInitialTimerTick;
            }

            if (_commonTimer != null)
            {
                _commonTimer.Tick -= OnCommonTimerTick;
            }
            
            _initialTimer?.Dispose();
            _commonTimer?.Dispose();
            // Cancels a lookup that may still be pending. If it completes anyway,
            // StartInitialTimerIfPositionExists can still create a timer.
            _privateCancellationToken.Cancel();
            base.Dispose();
        }

        #endregion
    }
}
