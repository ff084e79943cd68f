/*
 * Tutorial state for the trade-buttons step. It has a button, does not handle events, shows text
 * from ITextForTradeButtonsTutorialStateProvider and moves progress by an absolute 3.
 * MoveToNextStep asks IExpectedPriceDirectionService for a side, stores that side in tutorial
 * persistence and creates the PricesUp or PricesDown state. Each instance creates its own private
 * cancellation token, passes it to that service and cancels it on Dispose.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Traders;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons;
//======================================================================================================================

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.TradeButtons
{
    [Export(typeof(ITradeButtonsTutorialState), InstanceKind.NewInstanceOnEveryRequest)]
    public class TradeButtonsTutorialState : TutorialStateBase, ITradeButtonsTutorialState
    {
        private readonly IExpectedPriceDirectionService _expectedPriceDirectionService;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly ITextForTradeButtonsTutorialStateProvider _textForTradeButtonsTutorialStateProvider;
        private readonly ITutorialPersistenceService _tutorialPersistenceService;
        private readonly ITutorialStateFactory _tutorialStateFactory;

        public TradeButtonsTutorialState(
            ITutorialPersistenceService tutorialPersistenceService,
            IExpectedPriceDirectionService expectedPriceDirectionService,
            ITutorialStateFactory tutorialStateFactory,
            ITextForTradeButtonsTutorialStateProvider textForTradeButtonsTutorialStateProvider,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : base(Domain.Tutorial.TutorialStep.TradeButtons)
        {
            _tutorialPersistenceService = tutorialPersistenceService;
            _expectedPriceDirectionService = expectedPriceDirectionService;
            _tutorialStateFactory = tutorialStateFactory;
            _textForTradeButtonsTutorialStateProvider = textForTradeButtonsTutorialStateProvider;

            // Each state instance owns its token, so disposing one state cancels only its own
            // pending direction lookup.
            _privateCancellationToken = privateCancellationTokenFactory.Create();
        }

        //------------------------------------------------------------------------------------------------------------------
        public override string Id => "6";

        public override bool HasButton => true;

        public override bool HandleEvents => false;

        public override int? AbsoluteProgressBarValueIncrease => 3;

        public override double? PercentProgressBarValueIncrease => null;

        public override async Task<string> GetText()
        {
            return await _textForTradeButtonsTutorialStateProvider.Get();
        }

        public async Task<ITutorialState> MoveToNextStep()
        {
            // Only a Buy result counts as up. Sell and null, which the service returns when the
            // symbol, chart data or bid is missing, both lead to PricesDown.
            var expectedPriceDirection = (await _expectedPriceDirectionService.Get(_privateCancellationToken.PublicToken)) == TradeSide.Buy;
            TutorialStep nextStep = expectedPriceDirection ?
                Domain.Tutorial.TutorialStep.PricesUp :
                Domain.Tutorial.TutorialStep.PricesDown;

            // The side is saved before the next state is created, and a null direction is stored
            // as Sell rather than null.
            _tutorialPersistenceService.SelectedTradeSide = expectedPriceDirection ? TradeSide.Buy : TradeSide.Sell;

            return _tutorialStateFactory.Create(nextStep);
        }

        //------------------------------------------------------------------------------------------------------------------
        public override void Dispose()
        {
            // Cancel is called before base disposal, so a chart load still awaited in
            // MoveToNextStep finds its token cancelled.
            _privateCancellationToken.Cancel();

            base.Dispose();
        }
    }
}
