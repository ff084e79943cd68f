/*
 * Abstract base for tutorial steps where the trade button can be tapped. The constructor
 * subscribes to TradeButtonClicked, and any click while such a state exists moves the state
 * machine to SomethingWentWrong. Dispose removes the subscription before base cleanup. Each
 * subclass supplies its step and gets a fixed absolute progress increase of 15.
 */
using Mobile.Domain.Account;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.ViewModels.Symbols.Trade.TradeButtons;
using System;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    public abstract class TradeButtonTutorialState : TutorialStateBase
    {
        private readonly ITradeButtonEventSource _tradeButtonEventSource;
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;

        #region Constructors

        protected TradeButtonTutorialState(TutorialStep tutorialStep, ITradeButtonEventSource tradeButtonEventSource,
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy) : base(tutorialStep)
        {
            _tradeButtonEventSource = tradeButtonEventSource;
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            // The subscription lives as long as the instance, so subclasses that override Dispose
            // must call base.Dispose to remove it.
            _tradeButtonEventSource.TradeButtonClicked += OnTradeButtonClicked;
        }

        #endregion

        #region Properties

        public override int? AbsoluteProgressBarValueIncrease => 15;
        public override double? PercentProgressBarValueIncrease => null;

        #endregion

        #region Methods

        private void OnTradeButtonClicked()
        {
            // The state machine is resolved lazily on the first click, not at construction.
            _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.SomethingWentWrong);
        }

        public override void Dispose()
        {
            _tradeButtonEventSource.TradeButtonClicked -= OnTradeButtonClicked;
            base.Dispose();
        }

        #endregion
    }
}
