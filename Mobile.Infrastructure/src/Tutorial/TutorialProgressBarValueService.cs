/*
 * Updates the persisted tutorial progress bar value when the tutorial enters a state, using the
 * state's absolute or percent increase.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(typeof(ITutorialProgressBarValueService))]
    public class TutorialProgressBarValueService : ITutorialProgressBarValueService
    {
        #region Fields

        private readonly ITutorialPersistenceService _tutorialPersistenceService;

        #endregion Fields

        #region Constructors

        public TutorialProgressBarValueService(ITutorialPersistenceService tutorialPersistenceService)
        {
            _tutorialPersistenceService = tutorialPersistenceService;
        }

        #endregion Constructors

        #region Public methods

        public void UpdateProgressBarValue(ITutorialState tutorialState)
        {
            var previousProgressBarValue = _tutorialPersistenceService.ProgressBarValue;
            // Starts at 0, so a state with neither increase resets the persisted value to 0.
            var newProgressBarValue = 0;

            if (tutorialState.AbsoluteProgressBarValueIncrease.HasValue)
            {
                // Adds directly: a previous value of 40 with an absolute increase of 10 stores 50;
                // checked makes an int overflow throw instead of wrapping.
                newProgressBarValue = checked(previousProgressBarValue + tutorialState.AbsoluteProgressBarValueIncrease.Value);
            }

            // When a state has both increases, this branch overwrites the absolute result, and it
            // is computed from the previous value, not from that result.
            if (tutorialState.PercentProgressBarValueIncrease.HasValue)
            {
                var percentProgressBarValueIncrease = tutorialState.PercentProgressBarValueIncrease.Value / 100.0;
                // The percent applies to the distance left to 100: a previous value of 40 with 50
                // percent gives (100 - 40) * 0.5 = 30.0, so 70 is stored.
                var absoluteProgressBarValueIncrease = checked(100 - previousProgressBarValue) * percentProgressBarValueIncrease;
                newProgressBarValue = checked(previousProgressBarValue + absoluteProgressBarValueIncrease.ToInt());
            }

            _tutorialPersistenceService.ProgressBarValue = newProgressBarValue;
        }

        #endregion Public methods
    }
}
