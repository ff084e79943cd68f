/*
 * Tutorial step that waits for the user to place a trade, driven by events rather than a button.
 * It subscribes to executed trade commands in the constructor and unsubscribes in Dispose. On a
 * successful command it records the traded symbol and moves the state machine to
 * PositionIsNowOpen. Any other result ends the tutorial as failed.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Commands;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.Transient, typeof(IPlacingOrderTutorialState))]
    public class PlacingOrderTutorialState : TutorialStateBase, IPlacingOrderTutorialState
    {
        readonly ITradingCommandService _tradingCommandService;
        readonly ITutorialPersistenceService _tutorialPersistenceService;
        /// <summary>
        /// Lazy, so the state machine is resolved only when a trade completes, not while this state
        /// is being constructed.
        /// </summary>
        readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;
        readonly ITutorialUnexpectedStateService _tutorialUnexpectedStateService;

        public PlacingOrderTutorialState(ITutorialPersistenceService tutorialPersistenceService,
            ITradingCommandService tradingCommandService, Lazy<ITutorialStateMachine> tutorialStateMachineLazy,
            ITutorialUnexpectedStateService tutorialUnexpectedStateService)
            : base(TutorialStep.PlaceAOrder)
        {
            _tutorialPersistenceService = tutorialPersistenceService;
            _tradingCommandService = tradingCommandService;
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            _tutorialUnexpectedStateService = tutorialUnexpectedStateService;

            _tradingCommandService.CommandExecuted += OnTradingCommandServiceCommandExecuted;
        }

        public override int? AbsoluteProgressBarValueIncrease => 0;

        public override double? PercentProgressBarValueIncrease => null;

        void
            OnTradingCommandServiceCommandExecuted(ITradeCommand tradeCommand, TradeOperationResult tradeOperationResult)
        {
            if (tradeOperationResult == TradeOperationResult.Success)
            {
                // The symbol is saved before the transition, so it is already set when the next
                // step begins.
                _tutorialPersistenceService.SelectedSymbolForPosition = tradeCommand.SymbolName;
                _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.PositionIsNowOpen);

                return;
            }

            // Every result other than Success fails the whole tutorial, and that result is
            // included in the reason text.
            _tutorialUnexpectedStateService.MoveToFinishedAndFail($"Trade command returned error result {tradeOperationResult}");
        }

        public override void Dispose()
        {
            // Without this, a trade executed after the step is left would still call the handler
            // and move the state machine.
            _tradingCommandService.CommandExecuted -= OnTradingCommandServiceCommandExecuted;
            base.Dispose();
        }
    }
}
