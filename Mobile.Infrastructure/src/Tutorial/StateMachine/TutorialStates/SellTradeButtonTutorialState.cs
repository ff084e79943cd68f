/*
 * Tutorial step that highlights the Sell button and asks the user to send their first order by
 * tapping it. This class supplies only the step, Id, animation and localized text. Everything
 * else, including how a tap on the button advances the state machine, is inherited from
 * TradeButtonTutorialState.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.TradeButtons;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.Transient, typeof(ISellTradeButtonTutorialState))]
    public class SellTradeButtonTutorialState : TradeButtonTutorialState, ISellTradeButtonTutorialState
    {
        /// <summary>
        /// Both dependencies are passed straight to the base class, which uses the trade button
        /// event source and the lazily resolved state machine.
        /// </summary>
        public SellTradeButtonTutorialState(ITradeButtonEventSource tradeButtonEventSource, Lazy<ITutorialStateMachine> tutorialStateMachineLazy)
            : base(TutorialStep.SellTradeButtonHighlighting, tradeButtonEventSource, tutorialStateMachineLazy)
        {
        }

        public override string Id => "7b";

        public override string AnimationFileName => "sell_trade_button.json";

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_LetsAssumeThatThePriceOfThisInstrumentWillContinueToFallThereforeWeSellTheAssetInTheHopeToMakeProfitPleaseTapSellToSendYourFirstOrder);
        }
    }
}
