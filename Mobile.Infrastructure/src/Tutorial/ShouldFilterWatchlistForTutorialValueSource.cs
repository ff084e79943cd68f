/*
 * Computes whether the watchlist should be filtered for the tutorial. The value is true exactly
 * when the current tutorial step is a list-of-symbols or a closer-look-at-symbol state. It is
 * bound to the main thread. It calls Invalidate whenever the current-step source is invalidated,
 * so that the base recalculates the value, and Dispose removes that subscription.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.ValueSources;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(InstanceKind.Transient, typeof(IShouldFilterWatchlistForTutorialValueSource))]
    public class ShouldFilterWatchlistForTutorialValueSource : ValueSource<bool>, IShouldFilterWatchlistForTutorialValueSource
    {
        private readonly ITutorialCurrentStepValueSource _tutorialCurrentStepValueSource;

        public ShouldFilterWatchlistForTutorialValueSource(ITutorialCurrentStepValueSource tutorialCurrentStepValueSource): base(ThreadKind.Main)
        {
            _tutorialCurrentStepValueSource = tutorialCurrentStepValueSource;

            _tutorialCurrentStepValueSource.Invalidated += OnTutorialCurrentStepValueSourceInvalidated;
        }

        private void OnTutorialCurrentStepValueSourceInvalidated()
        {
            Invalidate();
        }

        protected override bool CalculateValue()
        {
            // A null current step matches neither interface, so the value is false.
            return _tutorialCurrentStepValueSource.Value is IListOfSymbolsTutorialState 
                || _tutorialCurrentStepValueSource.Value is ICloserLookAtSymbolTutorialState;
        }

        public void Dispose()
        {
            _tutorialCurrentStepValueSource.Invalidated -= OnTutorialCurrentStepValueSourceInvalidated;
        }
    }
}
