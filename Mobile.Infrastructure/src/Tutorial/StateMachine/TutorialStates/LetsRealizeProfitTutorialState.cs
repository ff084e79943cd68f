/*
 * Variant of the before-close-position popup step for a profitable tutorial position. It forwards
 * its dependencies and TutorialStep.LetsRealizeProfit to BeforeClosePositionPopupTutorialState,
 * which holds the behaviour, and supplies only its own Id and text. Constructing it also records
 * the trade result in tutorial persistence.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Symbols.SymbolStatus.Factories;
using Mobile.Domain.Trading;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [ExportAttribute(InstanceKind.SingleInstancePerContainer, typeof(ILetsRealizeProfitTutorialState))]
    public class LetsRealizeProfitTutorialState : BeforeClosePositionPopupTutorialState, ILetsRealizeProfitTutorialState
    {
        /// <summary>
        /// The persistence service is the one dependency not forwarded to the base; it is used only
        /// inside this constructor.
        /// </summary>
        public LetsRealizeProfitTutorialState(
            ITradingCommandService tradingCommandService,
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy,
            ITutorialUnexpectedStateService tutorialUnexpectedStateService,
            ITutorialPersistenceService tutorialPersistenceService,
            ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            IGetPositionOrMoveToFinishedStateService getPositionOrMoveToFinishedStateService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory
        ) : base(
            TutorialStep.LetsRealizeProfit,
            tradingCommandService,
            tutorialStateMachineLazy,
            tutorialUnexpectedStateService,
            symbolStatusValueSourceFactory,
            getPositionOrMoveToFinishedStateService,
            privateCancellationTokenFactory
        )
        {
            // Written at construction, so the stored result is "positive" as soon as the container
            // creates this state, before any text is requested.
            tutorialPersistenceService.TradeResult = "positive";
        }

        public override string Id => "13a";

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_TheGreenColorIndicatesThatOurPositionIsNowProfitableLetsRealizeTheProfit);
        }
    }
}
