/*
 * Shows a market-closed message while the tutorial position's symbol does not allow closing by
 * market order, and moves the state machine to the position's closing step as soon as it does.
 * Construction starts an asynchronous check that fetches the tutorial position, creates a symbol
 * status value source for its symbol, and either moves on at once or subscribes to the source's
 * Invalidated event to check again. The cancellation token, the position and the value source are
 * shared between that check, the event handler and Dispose, which unsubscribes, disposes the
 * source and cancels the token.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Symbols.SymbolStatus;
using Mobile.Domain.Symbols.SymbolStatus.Factories;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Domain.ValueSources;
using Mobile.Infrastructure.Extensions;
using Mobile.LocalizedStrings;
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [ExportAttribute(InstanceKind.SingleInstancePerContainer, typeof(IFinancialMarketIsNowClosedTutorialState))]
    public class FinancialMarketIsNowClosedTutorialState : TutorialStateBase, IFinancialMarketIsNowClosedTutorialState
    {
        private readonly IGetPositionOrMoveToFinishedStateService _getPositionOrMoveToFinishedStateService;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly ISymbolStatusValueSourceFactory _symbolStatusValueSourceFactory;
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;

        /// <summary>
        /// Assigned before _symbolStatusValueSource, so whenever the source is non-null this field
        /// is non-null too.
        /// </summary>
        private IPosition? _positionForTutorial;
        private IValueSourcePerDependency<ISymbolStatus>? _symbolStatusValueSource;

        public FinancialMarketIsNowClosedTutorialState(
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy,
            ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            IGetPositionOrMoveToFinishedStateService getPositionOrMoveToFinishedStateService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory
        )
            : base(TutorialStep.FinancialMarketIsNowClosed)
        {
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            _symbolStatusValueSourceFactory = symbolStatusValueSourceFactory;
            _getPositionOrMoveToFinishedStateService = getPositionOrMoveToFinishedStateService;
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            // Not awaited: the constructor returns before the position is fetched, so any move to
            // the closing step happens after construction completes.
            CheckMarketOrderCloseAllowed();
        }

        public override string Id => "13c";
        public override int? AbsoluteProgressBarValueIncrease => 0;
        public override double? PercentProgressBarValueIncrease => null;

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_UnfortunatelyTheFinancialMarketIsNowClosed);
        }

        private async void CheckMarketOrderCloseAllowed()
        {
            // The token that Dispose cancels is passed to the fetch; a null position ends the
            // check with no value source and no subscription.
            _positionForTutorial = await _getPositionOrMoveToFinishedStateService.GetPositionOrMoveToFinishedState(_privateCancellationToken.PublicToken);
            if (_positionForTutorial is null)
            {
                return;
            }

            _symbolStatusValueSource = _symbolStatusValueSourceFactory.CreateValueSource(_positionForTutorial.Symbol);
            if (_symbolStatusValueSource.Value.IsMarketOrderCloseAllowed)
            {
                // The state machine is resolved from the Lazy only when a move is actually made.
                var tutorialStateMachine = _tutorialStateMachineLazy.Value;
                tutorialStateMachine.MoveTo(_positionForTutorial.GetClosingPositionTutorialStep());
            }
            else
            {
                _symbolStatusValueSource.Invalidated += OnSymbolStatusValueSourceInvalidated;
            }
        }

        private void OnSymbolStatusValueSourceInvalidated()
        {
            var symbolStatusValueSource = _symbolStatusValueSource;
            var positionForTutorial = _positionForTutorial;
            // Reads both fields into locals and moves only once the status allows a market-order
            // close; invalidations that still disallow it leave the step unchanged.
            if (symbolStatusValueSource is not null && symbolStatusValueSource.Value.IsMarketOrderCloseAllowed)
            {
                _tutorialStateMachineLazy
                    .Value
                    .MoveTo(
                        positionForTutorial.NotNull().GetClosingPositionTutorialStep());
            }
        }

        public override void Dispose()
        {
            // The source is still null when Dispose runs before the fetch completes or when no
            // position was found; in those cases only the token is cancelled.
            if (_symbolStatusValueSource is not null)
            {
                _symbolStatusValueSource.Invalidated -= OnSymbolStatusValueSourceInvalidated;
                _symbolStatusValueSource.Dispose();
            }

            _privateCancellationToken.Cancel();
            base.Dispose();
        }
    }
}
