/*
 * Maps each tutorial step to its state by resolving that step's own interface from the container
 * and returning it as ITutorialState. The factory holds only the container. Whether a call yields
 * a new or a shared instance depends on how each interface is registered, not on this code. To add
 * a step, add an enum member, a case here and a registration for its interface. Without the case,
 * the default branch throws.
 */
using System;
using Core.Container;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons;

namespace Mobile.Infrastructure.Tutorial.StateMachine
{
    /// <summary>
    /// Each step has its own state service; a new state is resolved for every step entered.
    /// </summary>
    public class TutorialStateFactory : ITutorialStateFactory
    {
        /// <summary>
        /// Container used for every Create call and kept for the factory's lifetime.
        /// </summary>
        private readonly IComponentContext _componentContext;

        public TutorialStateFactory(IComponentContext componentContext)
        {
            _componentContext = componentContext;
        }

        /// <summary>
        /// Returns the state for one step, for example PlacingOrder resolves
        /// IPlacingOrderTutorialState and returns it cast to ITutorialState. Any other enum value
        /// without a case throws ArgumentOutOfRangeException.
        /// </summary>
        public ITutorialState Create(TutorialStep tutorialStep)
        {
            // Each step appears exactly once and no two steps share a state interface, so the
            // order of the cases has no effect on which state is chosen.
            switch (tutorialStep)
            {
                case TutorialStep.EnjoyTradingExperience:
                    // Resolve returns the step's own interface. The explicit cast to
                    // ITutorialState is checked at run time, so a state interface whose
                    // implementation does not also implement ITutorialState throws
                    // InvalidCastException here, not when it is registered.
                    return (ITutorialState)_componentContext.Resolve<IEnjoyTradingExperienceTutorialState>();
                case TutorialStep.NotNow:
                    return (ITutorialState)_componentContext.Resolve<INotNowTutorialState>();
                case TutorialStep.Start:
                    return (ITutorialState)_componentContext.Resolve<IStartTutorialState>();
                case TutorialStep.OpenDemoAccount:
                    return (ITutorialState)_componentContext.Resolve<IOpenDemoAccountTutorialState>();
                case TutorialStep.LogIntoYourDemoAccount:
                    return (ITutorialState)_componentContext.Resolve<ILogIntoYourDemoAccountTutorialState>();
                case TutorialStep.ListOfSymbols:
                    return (ITutorialState)_componentContext.Resolve<IListOfSymbolsTutorialState>();
                case TutorialStep.CloserLookAtSymbol:
                    return (ITutorialState)_componentContext.Resolve<ICloserLookAtSymbolTutorialState>();
                case TutorialStep.PriceChangeChart:
                    return (ITutorialState)_componentContext.Resolve<IPriceChangeChartTutorialState>();
                case TutorialStep.TradeButtons:
                    return (ITutorialState)_componentContext.Resolve<ITradeButtonsTutorialState>();
                case TutorialStep.BuyTradeButton:
                    return (ITutorialState)_componentContext.Resolve<IBuyTradeButtonTutorialState>();
                case TutorialStep.SellTradeButton:
                    return (ITutorialState)_componentContext.Resolve<ISellTradeButtonTutorialState>();
                case TutorialStep.PlacingOrder:
                    return (ITutorialState)_componentContext.Resolve<IPlacingOrderTutorialState>();
                // The steps from here to ClosingPosition each resolve their own state in the same
                // way. None of the cases shares an instance with another, and each call goes back
                // to the container.
                case TutorialStep.PositionIsNowOpen:
                    return (ITutorialState)_componentContext.Resolve<IPositionIsNowOpenTutorialState>();
                case TutorialStep.NetProfitLossColumn:
                    return (ITutorialState)_componentContext.Resolve<INetProfitLossColumnTutorialState>();
                case TutorialStep.RealizeProfitOrLoss:
                    return (ITutorialState)_componentContext.Resolve<IRealizeProfitOrLossTutorialState>();
                case TutorialStep.PositionBecomesProfitable:
                    return (ITutorialState)_componentContext.Resolve<IPositionBecomesProfitableTutorialState>();
                case TutorialStep.WaitForProfit:
                    return (ITutorialState)_componentContext.Resolve<IWaitForProfitTutorialState>();
                case TutorialStep.LetsRealizeProfit:
                    return (ITutorialState)_componentContext.Resolve<ILetsRealizeProfitTutorialState>();
                case TutorialStep.RealizeOurLoss:
                    return (ITutorialState)_componentContext.Resolve<IRealizeOurLossTutorialState>();
                case TutorialStep.TapXToClosePosition:
                    return (ITutorialState)_componentContext.Resolve<ITapXToClosePositionTutorialState>();
                case TutorialStep.ClosingPosition:
                    return (ITutorialState)_componentContext.Resolve<IClosingPositionTutorialState>();
                case TutorialStep.ProfitLossAddedToBalance:
                    return (ITutorialState)_componentContext.Resolve<IProfitLossAddedToBalanceTutorialState>();
                case TutorialStep.CongratulationsOnFirstTrade:
                    return (ITutorialState)_componentContext.Resolve<ICongratulationsOnFirstTradeTutorialState>();
                case TutorialStep.NeedOpenLiveAccount:
                    return (ITutorialState)_componentContext.Resolve<INeedOpenLiveAccountTutorialState>();
                case TutorialStep.ChooseCurrency:
                    return (ITutorialState)_componentContext.Resolve<IChooseCurrencyTutorialState>();
                // TransitionFromChooseCurrency resolves a state separate from ChooseCurrency, so
                // these are two distinct services.
                case TutorialStep.TransitionFromChooseCurrency:
                    return (ITutorialState)_componentContext.Resolve<ITransitionFromChooseCurrencyTutorialState>();
                case TutorialStep.YouHaveToActivateAccount:
                    return (ITutorialState)_componentContext.Resolve<IYouHaveToActivateAccountTutorialState>();
                case TutorialStep.ThankYouForFillingKyc:
                    return (ITutorialState)_componentContext.Resolve<IThankYouForFillingKycTutorialState>();
                case TutorialStep.OneStepAwayFromTradingLive:
                    return (ITutorialState)_componentContext.Resolve<IOneStepAwayFromTradingLiveTutorialState>();
                case TutorialStep.EndOfTutorial:
                    return (ITutorialState)_componentContext.Resolve<IEndOfTutorialTutorialState>();
                // FillInKycQuestionnaire and the cases after it sit below EndOfTutorial in the
                // switch. This placement changes nothing, because only the matching case runs.
                case TutorialStep.FillInKycQuestionnaire:
                    return (ITutorialState)_componentContext.Resolve<IFillInKycQuestionnaireTutorialState>();
                case TutorialStep.MenuThenActivateAccount:
                    return (ITutorialState)_componentContext.Resolve<IMenuThenActivateAccountTutorialState>();
                case TutorialStep.ActivateLiveOrGoBackToDemo:
                    return (ITutorialState)_componentContext.Resolve<IActivateLiveOrGoBackToDemoTutorialState>();
                case TutorialStep.DepositOptions:
                    return (ITutorialState)_componentContext.Resolve<IDepositOptionsTutorialState>();
                case TutorialStep.ActivateAccountAndTopUp:
                    return (ITutorialState)_componentContext.Resolve<IActivateAccountAndTopUpTutorialState>();
                case TutorialStep.TopUpTheBalance:
                    return (ITutorialState)_componentContext.Resolve<ITopUpTheBalanceTutorialState>();
                case TutorialStep.LetsSwitchToLiveAccount:
                    return (ITutorialState)_componentContext.Resolve<ILetsSwitchToLiveAccountTutorialState>();
                case TutorialStep.SwitchToLiveByTappingHighlightedArea:
                    return (ITutorialState)_componentContext.Resolve<ISwitchToLiveByTappingHighlightedAreaTutorialState>();
                case TutorialStep.FreeToStartTrading:
                    return (ITutorialState)_componentContext.Resolve<IFreeToStartTradingTutorialState>();
                // Finished and FinancialMarketIsNowClosed are ordinary cases here. Nothing in this
                // method treats either step as terminal or different from the others.
                case TutorialStep.Finished:
                    return (ITutorialState)_componentContext.Resolve<IFinishedTutorialState>();
                case TutorialStep.FinancialMarketIsNowClosed:
                    return (ITutorialState)_componentContext.Resolve<IFinancialMarketIsNowClosedTutorialState>();
                default:
                    // Reached by an enum member with no case above, or by an integer cast to
                    // TutorialStep. The exception carries the step as its actual value and no
                    // message.
                    throw new ArgumentOutOfRangeException(nameof(tutorialStep), tutorialStep, null);
            }
        }
    }
}
