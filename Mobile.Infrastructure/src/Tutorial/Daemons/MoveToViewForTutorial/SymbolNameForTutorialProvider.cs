/*
 * Decides which symbol name the tutorial uses for the current step. For steps accepted by
 * IsStepAfterTradeAndTillCongratulations, Get returns the symbol saved in tutorial persistence as
 * SelectedSymbolForPosition. For steps accepted by IsSymbolOverviewStepBeforeTrade, it loads the
 * symbol from configuration. For other steps it returns null. A missing value in either branch is
 * reported through MoveToFinishedAndFail, and null is returned instead of throwing.
 */
using System.Threading.Tasks;
using Mobile.Domain.Symbols;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
    public interface ISymbolNameForTutorialProvider
    {
        Task<string> Get(IPublicCancellationToken publicCancellationToken);
    }

    [Export(typeof(ISymbolNameForTutorialProvider))]
    [InstancePerContainer]
    public class SymbolNameForTutorialProvider : ISymbolNameForTutorialProvider
    {
        private readonly ISymbolForTutorialFromConfigurationProvider _symbolForTutorialFromConfigurationProvider;
        private readonly ITutorialCurrentStepValueSource _tutorialCurrentStepValueSource;
        private readonly ITutorialPersistenceService _tutorialPersistenceService;
        private readonly ITutorialUnexpectedStateService _tutorialUnexpectedStateService;

        public SymbolNameForTutorialProvider(
            ITutorialUnexpectedStateService tutorialUnexpectedStateService,
            ITutorialPersistenceService tutorialPersistenceService, 
            ISymbolForTutorialFromConfigurationProvider symbolForTutorialFromConfigurationProvider,
            ITutorialCurrentStepValueSource tutorialCurrentStepValueSource)
        {
            _tutorialUnexpectedStateService = tutorialUnexpectedStateService;
            _tutorialPersistenceService = tutorialPersistenceService;
            _symbolForTutorialFromConfigurationProvider = symbolForTutorialFromConfigurationProvider;
            _tutorialCurrentStepValueSource = tutorialCurrentStepValueSource;
        }

        public async Task<string> Get(IPublicCancellationToken publicCancellationToken)
        {
            string symbolNameForTutorial = null;
            // The step is null when the source has no value. Both extension methods receive the
            // nullable step, so they decide how null is treated.
            var tutorialStep = _tutorialCurrentStepValueSource.Value?.TutorialStep;
            if (tutorialStep.IsStepAfterTradeAndTillCongratulations())
            {
                symbolNameForTutorial = _tutorialPersistenceService.SelectedSymbolForPosition;
                if (symbolNameForTutorial == null)
                {
                    // The failure is reported, but the method goes on and returns null.
                    // ViewModelParametersForTutorialProvider then leaves SymbolName unset.
                    _tutorialUnexpectedStateService.MoveToFinishedAndFail(
                        $"{nameof(_tutorialPersistenceService.SelectedSymbolForPosition)} is null");
                }
            }

            // Checked after the persistence branch, so if a step satisfied both predicates, the
            // configured symbol would replace the saved one.
            if (tutorialStep.IsSymbolOverviewStepBeforeTrade())
            {
                // Only this branch awaits, and it is the only use of the cancellation token.
                var symbolForTutorial = await _symbolForTutorialFromConfigurationProvider
                    .Get(publicCancellationToken);
                if (symbolForTutorial == null)
                {
                    _tutorialUnexpectedStateService.MoveToFinishedAndFail(
                        $"{nameof(symbolForTutorial)} is null");
                }

                // The null-conditional keeps a missing configuration symbol from throwing after
                // the failure is reported.
                symbolNameForTutorial = symbolForTutorial?.Name;
            }

            return symbolNameForTutorial;
        }
    }
}
