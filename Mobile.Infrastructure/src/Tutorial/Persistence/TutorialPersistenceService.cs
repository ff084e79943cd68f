/*
 * Exposes the tutorial's stored values as read/write properties backed by one TutorialMemento,
 * which is obtained lazily on the first property access. Every getter reads straight from the
 * memento. Every setter compares the new value with the stored one and returns early when they are
 * equal; otherwise it writes the memento and asks IPersistenceService to save, without awaiting
 * that call. SelectedSymbolForPosition also raises an event after a change. Assigning an unchanged
 * value therefore causes no save, and each real change causes one save request.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Persistence;
using Mobile.Domain.Traders;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
//======================================================================================================================

namespace Mobile.Infrastructure.Tutorial.Persistence
{
    [Export(typeof(ITutorialPersistenceService))]
    public class TutorialPersistenceService : ITutorialPersistenceService
    {
        private readonly IPersistenceService _persistenceService;
        /// <summary>
        /// Wrapping the memento in Lazy means it is not created or resolved until a property is
        /// first used, rather than when the service is constructed.
        /// </summary>
        private readonly Lazy<TutorialMemento> _tutorialMementoLazy;

        public TutorialPersistenceService(
            Lazy<TutorialMemento> tutorialMemento,
            IPersistenceService persistenceService)
        {
            ThreadAssert.IsMain();
            _tutorialMementoLazy = tutorialMemento;
            _persistenceService = persistenceService;
        }

        /// <summary>
        /// Every property goes through this accessor, so the Lazy value is resolved once and the
        /// same instance is used from then on.
        /// </summary>
        private TutorialMemento TutorialMemento => _tutorialMementoLazy.Value;

        //------------------------------------------------------------------------------------------------------------------
        public TutorialStep CurrentStep
        {
            get { return TutorialMemento.LastStep; }
            set
            {
                var tutorialMemento = TutorialMemento;
                // Equal values return before SaveAsync, so assigning WelcomeToTutorial when the
                // stored step is already WelcomeToTutorial causes no write.
                if (tutorialMemento.LastStep == value)
                {
                    return;
                }

                tutorialMemento.LastStep = value;
                // The call is not awaited, so the setter does not wait for the save.
                _persistenceService.SaveAsync();
            }
        }

        public TradeSide? SelectedTradeSide
        {
            get { return TutorialMemento.SelectedTradeSide; }
            set
            {
                var tutorialMemento = TutorialMemento;
                // For the nullable side, null equals null but differs from Buy or Sell, so
                // clearing a side that was set does cause a save.
                if (tutorialMemento.SelectedTradeSide == value)
                {
                    return;
                }

                tutorialMemento.SelectedTradeSide = value;
                _persistenceService.SaveAsync();
            }
        }

        public string SelectedSymbolForPosition
        {
            get { return TutorialMemento.SelectedSymbolForPosition; }
            set
            {
                var tutorialMemento = TutorialMemento;
                // String == compares contents, so an equal string from another instance counts as
                // no change, and so does null against null.
                if (tutorialMemento.SelectedSymbolForPosition == value)
                {
                    return;
                }

                tutorialMemento.SelectedSymbolForPosition = value;
                _persistenceService.SaveAsync();

                // The event fires after the memento is updated and the save is requested, so
                // handlers that read SelectedSymbolForPosition see the new value; an unchanged
                // value raises nothing.
                SelectedSymbolForPositionChanged.Raise();
            }
        }
        public event Action SelectedSymbolForPositionChanged;

        public int ProgressBarValue
        {
            get { return TutorialMemento.ProgressBarValue; }
            set
            {
                var tutorialMemento = TutorialMemento;
                if (tutorialMemento.ProgressBarValue == value)
                {
                    return;
                }

                tutorialMemento.ProgressBarValue = value;
                _persistenceService.SaveAsync();
            }
        }

        public string ShownFrom
        {
            get
            {
                return TutorialMemento.ShownFrom;
            }

            set
            {
                var tutorialMemento = TutorialMemento;
                if (tutorialMemento.ShownFrom == value)
                {
                    return;
                }

                tutorialMemento.ShownFrom = value;
                _persistenceService.SaveAsync();
            }
        }

        public string TradeResult
        {
            get
            {
                return TutorialMemento.TradeResult;
            }

            set
            {
                var tutorialMemento = TutorialMemento;
                if (tutorialMemento.TradeResult == value)
                {
                    return;
                }

                tutorialMemento.TradeResult = value;
                _persistenceService.SaveAsync();
            }
        }

        public int CountOfSteps
        {
            get
            {
                return TutorialMemento.CountOfSteps;
            }

            set
            {
                var tutorialMemento = TutorialMemento;
                if (tutorialMemento.CountOfSteps == value)
                {
                    return;
                }

                tutorialMemento.CountOfSteps = value;
                _persistenceService.SaveAsync();
            }
        }

        public bool TutorialShownEventSent
        {
            get
            {
                return TutorialMemento.TutorialShownEventSent;
            }

            set
            {
                var tutorialMemento = TutorialMemento;
                if (tutorialMemento.TutorialShownEventSent == value)
                {
                    return;
                }

                tutorialMemento.TutorialShownEventSent = value;
                _persistenceService.SaveAsync();
            }
        }
    }
}
