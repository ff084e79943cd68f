/*
 * Shared base for the tutorial steps shown before the user closes the demo position. It watches
 * whether that position's symbol currently allows a market-order close and whether a trade command
 * has completed. On construction it subscribes to executed trade commands and starts a background
 * check that fetches the position, creates a symbol status value source for it, and then either
 * jumps to ClosePositionNotAllowed at once or keeps watching the status. A trade command with an
 * Ok result moves to ClosingPosition, and any other result fails the tutorial. Dispose removes the
 * subscriptions, releases the value source and cancels the token that the background check waits
 * on.
 */
using System;
using Core.Tools.Cancellation;
using Mobile.Domain.Symbols.SymbolStatus.Factories;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Commands;
using Mobile.Domain.ValueSources;
using Mobile.Domain.Symbols.SymbolStatus;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    public abstract class BeforeClosePositionPopupTutorialState : TutorialStateBase
    {
        private readonly IGetPositionOrMoveToFinishedStateService _getPositionOrMoveToFinishedStateService;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly ISymbolStatusValueSourceFactory _symbolStatusValueSourceFactory;
        private readonly ITradingCommandService _tradingCommandService;
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;
        private readonly ITutorialUnexpectedStateService _tutorialUnexpectedStateService;
        /// <summary>
        /// Stays null until the background check has found a position, and stays null when no
        /// position is returned; Dispose and the invalidation handler both allow for that.
        /// </summary>
        private IValueSourcePerDependency<ISymbolStatus>? _symbolStatusValueSource;

        protected BeforeClosePositionPopupTutorialState(TutorialStep tutorialStep,
            ITradingCommandService tradingCommandService,
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy,
            ITutorialUnexpectedStateService tutorialUnexpectedStateService,
            ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            IGetPositionOrMoveToFinishedStateService getPositionOrMoveToFinishedStateService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory) : base(tutorialStep)
        {
            _tradingCommandService = tradingCommandService;
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            _tutorialUnexpectedStateService = tutorialUnexpectedStateService;
            _symbolStatusValueSourceFactory = symbolStatusValueSourceFactory;
            _getPositionOrMoveToFinishedStateService = getPositionOrMoveToFinishedStateService;
            _tradingCommandService.CommandExecuted += OnTradingCommandServiceCommandExecuted;
            // The token must exist before the check below starts, because the check passes it to
            // the position lookup straight away.
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            CheckMarketOrderCloseAllowed();
        }

        public override string AnimationFileName => "lets_realize_profit.json";

        public override int? AbsoluteProgressBarValueIncrease => 15;

        public override double? PercentProgressBarValueIncrease => null;

        /// <summary>
        /// Declared async void, so the constructor does not wait for it: the state is in use before
        /// the position is known, and an exception thrown here is not observed by the constructor.
        /// </summary>
        private async void CheckMarketOrderCloseAllowed()
        {
            var position = await _getPositionOrMoveToFinishedStateService.GetPositionOrMoveToFinishedState(_privateCancellationToken.PublicToken);

            // A null position ends the check with no value source created and no subscription
            // made.
            if (position == null)
            {
                return;
            }
            
            _symbolStatusValueSource = _symbolStatusValueSourceFactory.CreateValueSource(position.Symbol);
            
            SubscribeSymbolStatusCheckOrMoveToNext();
        }
        
        private void SubscribeSymbolStatusCheckOrMoveToNext()
        {
            // The null-forgiving operator relies on this method being called only after the value
            // source was assigned above. The current status is checked once first, so a symbol
            // already closed to market orders moves on immediately and no handler is subscribed.
            if (!_symbolStatusValueSource!.Value.IsMarketOrderCloseAllowed)
            {
                _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.ClosePositionNotAllowed);
                
                return;
            }

            _symbolStatusValueSource.Invalidated += OnSymbolStatusValueSourceInvalidated;
        }

        private void OnSymbolStatusValueSourceInvalidated()
        {
            if (_symbolStatusValueSource != null &&
                !_symbolStatusValueSource.Value.IsMarketOrderCloseAllowed)
            {
                _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.ClosePositionNotAllowed);
            }
        }

        /// <summary>
        /// Every command executed while this state is alive is handled here, whatever its type. Any
        /// result other than Ok ends the tutorial, and that result is written into the failure
        /// message.
        /// </summary>
        private void OnTradingCommandServiceCommandExecuted(ITradeCommand tradeCommand,
            TradeOperationResult tradeOperationResult)
        {
            if (tradeOperationResult == TradeOperationResult.Ok)
            {
                _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.ClosingPosition);
            }
            else
            {
                var errorMessage = $"Trade command returned error result {tradeOperationResult}";
                _tutorialUnexpectedStateService.MoveToFinishedAndFail(errorMessage);
            }
        }

        public override void Dispose()
        {
            _tradingCommandService.CommandExecuted -= OnTradingCommandServiceCommandExecuted;

            UnsubscribeSymbolStatusCheckOrMoveToNext();
            _privateCancellationToken.Cancel();
            
            base.Dispose();
        }

        private void UnsubscribeSymbolStatusCheckOrMoveToNext()
        {
            if (_symbolStatusValueSource != null)
            {
                _symbolStatusValueSource.Invalidated -= OnSymbolStatusValueSourceInvalidated;
                _symbolStatusValueSource.Dispose();
            }
        }
    }
}
