/*
 * Tutorial state for the list-of-symbols step. It supplies the step's text, animation file and
 * progress increase, and it picks the next step by waiting for the configured tutorial symbol to
 * become first in the watchlist. MoveToNextStep creates a fresh IWaitingForFirstSymbolService,
 * awaits its task and disposes it. It then asks the state factory for the Symbol step on success,
 * or for TutorialCompletedWithError otherwise.
 */
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Domain.Extensions;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols;
using Mobile.Domain.Watchlist;
using Mobile.LocalizedStrings;
//======================================================================================================================

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.ListOfSymbols
{
    [Export(typeof(IListOfSymbolsTutorialState), InstanceKind.NewInstanceOnEveryRequest)]
    public class ListOfSymbolsTutorialState : TutorialStateBase, IListOfSymbolsTutorialState
    {
        private readonly ITutorialStateFactory _tutorialStateFactory;
        private readonly IFactory<IWaitingForFirstSymbolService> _waitingForFirstSymbolServiceFactory;

        public ListOfSymbolsTutorialState(
            ITutorialStateFactory tutorialStateFactory,
            IFactory<IWaitingForFirstSymbolService> waitingForFirstSymbolServiceFactory)
            : base(Domain.Tutorial.TutorialStep.ListOfSymbols)
        {
            _tutorialStateFactory = tutorialStateFactory;
            _waitingForFirstSymbolServiceFactory = waitingForFirstSymbolServiceFactory;
        }

        //------------------------------------------------------------------------------------------------------------------
        public override string Id => "3";
        
        public override bool HasButton => true;

        public override string AnimationFileName => "list_of_symbols.json";

        /// <summary>
        /// Progress moves by an absolute 3 for this step, and the percentage form is left null.
        /// </summary>
        public override int? AbsoluteProgressBarValueIncrease => 3;

        public override double? PercentProgressBarValueIncrease => null;

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_ThisIsListOfAvailableSymbolsForYouToChooseFromAndTrade);
        }

        public async Task<ITutorialState> MoveToNextStep()
        {
            // The using block disposes the waiting service once its task has a result, which
            // detaches its watchlist handlers; if the task never completes, this method stays
            // pending.
            using (var waitingForFirstSymbolService = _waitingForFirstSymbolServiceFactory.Create())
            {
                var isFirstSymbolOk = await waitingForFirstSymbolService.Task.HandleCancellationForValueTypeResult();
                if (isFirstSymbolOk)
                {
                    return _tutorialStateFactory.Create(Domain.Tutorial.TutorialStep.Symbol);
                }

                // A false result ends the tutorial with the error step instead of moving on to
                // Symbol.
                _logger.Error("Can not set symbol for tutorial as first item in watchlist");
                return _tutorialStateFactory.Create(Domain.Tutorial.TutorialStep.TutorialCompletedWithError);
            }
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ListOfSymbolsTutorialState");
    }
}
