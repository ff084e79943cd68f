/*
 * Holds the tutorial's persisted state as a single root memento: the last step, the chosen trade
 * side and symbol, the progress bar value, how the tutorial was shown, the trade result, a step
 * count and the TutorialShownEventSent flag. TutorialMementoMap maps these properties, and
 * TutorialPersistenceService reads and writes them through a lazily obtained instance.
 */
using Mobile.Domain.Persistence;
using Mobile.Domain.Traders;
using Mobile.Domain.Tutorial;
//======================================================================================================================

namespace Mobile.Infrastructure.Tutorial.Persistence
{
    public class TutorialMemento : IRootMemento
    {
        public TutorialMemento()
        {
            // A fresh memento starts at WelcomeToTutorial with ShownFrom set to "automatically";
            // every other value starts as null, zero or false.
            LastStep = TutorialStep.WelcomeToTutorial;
            SelectedTradeSide = null;
            SelectedSymbolForPosition = null;
            ProgressBarValue = 0;
            ShownFrom = "automatically";
            TradeResult = null;
            CountOfSteps = 0;
            TutorialShownEventSent = false;
        }

        public TutorialStep LastStep { get; set; }

        public TradeSide? SelectedTradeSide { get; set; }

        public string SelectedSymbolForPosition { get; set; }

        public int ProgressBarValue { get; set; }

        public string ShownFrom { get; set; }

        public string TradeResult { get; set; }

        public int CountOfSteps { get; set; }

        public bool TutorialShownEventSent { get; set; }
    }
}
