/*
 * Explains the net profit/loss column and picks an animation that matches the side of the tutorial
 * trade stored in persistence. The trade side is read once, in the constructor, which also reports
 * an unexpected state when no side was stored. The button then returns a new TradeSizeColumn state
 * from the factory.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Traders;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [ExportAttribute(InstanceKind.SingleInstancePerContainer, typeof(INetProfitLossColumnTutorialState))]
    public class NetProfitLossColumnTutorialState : TutorialStateBase, INetProfitLossColumnTutorialState
    {
        private readonly ITutorialStateFactory _tutorialStateFactory;

        public NetProfitLossColumnTutorialState(
            ITutorialStateFactory tutorialStateFactory,
            ITutorialPersistenceService tutorialPersistenceService,
            ITutorialUnexpectedStateService tutorialUnexpectedStateService
        )
            : base(TutorialStep.NetProfitLossColumn)
        {
            _tutorialStateFactory = tutorialStateFactory;
            // A missing side triggers MoveToFinishedAndFail, but construction carries on, so
            // AnimationFileName is still set.
            if (tutorialPersistenceService.SelectedTradeSide is null)
            {
                tutorialUnexpectedStateService.MoveToFinishedAndFail("SelectedTradeSide is null when step is NetProfitLossColumn");
            }

            // Example: Buy gives net_profit_loss_column_down_up.json; Sell, or null after the
            // failure above, gives net_profit_loss_column_up_down.json.
            AnimationFileName = tutorialPersistenceService.SelectedTradeSide == TradeSide.Buy
                ? "net_profit_loss_column_down_up.json"
                : "net_profit_loss_column_up_down.json";
        }

        public override string Id => "9";
        public override bool HasButton => true;
        public override bool HandleEvents => false;
        /// <summary>
        /// Get-only auto-property, so its value is fixed by the constructor.
        /// </summary>
        public override string AnimationFileName { get; }
        /// <summary>
        /// Adds a fixed absolute increase of 3, with no percent increase.
        /// </summary>
        public override int? AbsoluteProgressBarValueIncrease => 3;
        public override double? PercentProgressBarValueIncrease => default;

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_TheNetPLColumnReflectsYourUnrealizedProfitOrLossInYourDepositCurrency);
        }

        public Task<ITutorialState> MoveToNextStep()
        {
            return _tutorialStateFactory.Create(TutorialStep.TradeSizeColumn).ToTaskWithParameter<ITutorialState>();
        }
    }
}
