/*
 * Reads and writes tutorial progress: current step, chosen side and symbol, progress value, step
 * count, origin, trade result and whether the shown event was sent.
 */
using System;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Tutorial.Persistence
{
    public interface ITutorialPersistenceService
    {
        TutorialStep CurrentStep { get; set; }

        /// <summary>
        /// Nullable, so the store may hold no side.
        /// </summary>
        TradeSide? SelectedTradeSide { get; set; }

        string SelectedSymbolForPosition { get; set; }
        /// <summary>
        /// The only change event here; other properties change without notice.
        /// </summary>
        event Action SelectedSymbolForPositionChanged;

        int ProgressBarValue { get; set; }

        string ShownFrom { get; set; }

        string TradeResult { get; set; }

        int CountOfSteps { get; set; }

        bool TutorialShownEventSent { get; set; }
    }
}
