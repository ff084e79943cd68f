/*
 * Represents the buy-button step of the demo trade. It passes the BuyTradeButton step, the trade
 * button event source and the lazy state machine to TradeButtonTutorialState, and supplies only
 * its own Id, localized instruction text and animation file. The handling of the event source is
 * left to TradeButtonTutorialState.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Symbols.Trade.TradeButtons;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.FromTestUtils, typeof(IBuyTradeButtonTutorialState))]
    public class BuyTradeButtonTutorialState : TradeButtonTutorialState, IBuyTradeButtonTutorialState
    {
        public BuyTradeButtonTutorialState(ITradeButtonEventSource tradeButtonEventSource,
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy) : base(TutorialStep.BuyTradeButton,
            tradeButtonEventSource, tutorialStateMachineLazy)
        {
        }

        public override string Id => "7a";

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings
                .Tutorial_LetsAssumeThatThePriceOfThisInstrumentWillContinueToGrowThereforeWeBuyTheAssetInTheHopeToMakeProfitPleaseTapBuyToSendYourFirstOrder);
        }

        public override string AnimationFileName => "buy_trade_button.json";
    }
}
