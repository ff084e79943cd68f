/*
 * Tutorial step that introduces the price change chart with fixed text, an animation and a button.
 * It ignores events and adds 3 to the progress bar. Advancing from it creates the
 * TradeButtonsHighlighting step, which leads to the trade buttons.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.Transient, typeof(IPriceChangeChartTutorialState))]
    public class PriceChangeChartTutorialState : TutorialStateBase, IPriceChangeChartTutorialState
    {
        readonly ITutorialStateFactory _tutorialStateFactory;

        public PriceChangeChartTutorialState(ITutorialStateFactory tutorialStateFactory)
            : base(TutorialStep.PriceChartIsShowing)
        {
            _tutorialStateFactory = tutorialStateFactory;
        }

        public override string Id => "5";

        public override bool HasButton => true;

        public override bool HandleEvents => false;

        /// <summary>
        /// The animation file name is handed out as is; this class does not check that the file
        /// exists.
        /// </summary>
        public override string? AnimationFileName => "price_change_chart.json";

        public override int? AbsoluteProgressBarValueIncrease => 3;

        public override double? PercentProgressBarValueIncrease => null;

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_ThisIsPriceChangeChartPricesCanMoveUpOrDownReflectingRealTimeMarketFluctuations);
        }

        public Task<ITutorialState?> MoveToNextStep()
        {
            // The next state comes from the factory synchronously and is converted to a task for
            // the asynchronous signature.
            return _tutorialStateFactory.Create(TutorialStep.TradeButtonsHighlighting).ToTaskWithParameter<ITutorialState?>();
        }
    }
}
