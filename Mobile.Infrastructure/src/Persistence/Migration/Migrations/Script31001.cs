/*
 * Seeds the stored tutorial state with a fresh memento of default values under the TutorialMemento
 * key. The constants name that key and each of the memento's eight fields.
 */
using Core.Mapper;
using Core.Tools.System;
using Mobile.Infrastructure.Extensions;
using Mobile.ViewModels.Chart.Extensions;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public static class Script31001
    {
        private const string TutorialMemento = "TutorialMemento";
        private const string LastStep = "LastStep";
        private const string SelectedTradeSide = "SelectedTradeSide";
        private const string SelectedSymbolForPosition = "SelectedSymbolForPosition";
        private const string ProgressBarValue = "ProgressBarValue";
        private const string ShownFrom = "ShownFrom";
        private const string TradeResult = "TradeResult";
        private const string CountOfSteps = "CountOfSteps";
        private const string TutorialShownEventSent = "TutorialShownEventSent";

        [UsedImplicitly]
        public static void AddTutorialMemento(IStorageCollection storageCollection)
        {
            // LastStep starts at 1, and ProgressBarValue and CountOfSteps start at 0. The selected
            // trade side, selected symbol and trade result start as null, ShownFrom is empty, and
            // TutorialShownEventSent is false.
            var tutorialMemento = new DynamicVariantType
            {
                {LastStep, 1},
                {SelectedTradeSide, null},
                {SelectedSymbolForPosition, null},
                {ProgressBarValue, 0},
                {ShownFrom, string.Empty},
                {TradeResult, null},
                {CountOfSteps, 0},
                {TutorialShownEventSent, false}
            };

            // Assigned without checking for an existing entry, so any stored tutorial state is
            // replaced by these defaults.
            storageCollection[TutorialMemento] = tutorialMemento;
        }
    }
}
