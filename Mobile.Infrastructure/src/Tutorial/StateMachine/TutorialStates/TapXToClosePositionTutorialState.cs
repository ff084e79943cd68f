/*
 * Handles the step that asks the user to tap X on the position and confirm with OK. The behaviour
 * comes from BeforeClosePositionPopupTutorialState. This class forwards to that base its own
 * TapXToClosePosition step together with every dependency it receives. It adds only its own Id and
 * text, so progress values, event handling and cleanup are whatever the base provides.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Symbols.SymbolStatus.Factories;
using Mobile.Domain.Trading;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.PerGraph, typeof(ITapXToClosePositionTutorialState))]
    public class TapXToClosePositionTutorialState : BeforeClosePositionPopupTutorialState, ITapXToClosePositionTutorialState
    {
        /// <summary>
        /// The constructor has no logic of its own. The arguments are forwarded in the base
        /// constructor's order, with the step placed first.
        /// </summary>
        public TapXToClosePositionTutorialState(ITradingCommandService tradingCommandService, 
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy,
            ITutorialUnexpectedStateService tutorialUnexpectedStateService,
            ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory, 
            IGetPositionOrMoveToFinishedStateService getPositionOrMoveToFinishedStateService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        : base(TutorialStep.TapXToClosePosition, 
            tradingCommandService, 
            tutorialStateMachineLazy,
            tutorialUnexpectedStateService,
            symbolStatusValueSourceFactory,
            getPositionOrMoveToFinishedStateService,
            privateCancellationTokenFactory)
        {
        }

        public override string Id => "13b_2";

        /// <summary>
        /// Replaces the base text with the tap-X-then-OK instruction.
        /// </summary>
        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_TapXToCloseThePositionThenConfirmByTappingOK);
        }
    }
}
