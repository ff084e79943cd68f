/*
 * Updates the progress bar value for a given tutorial state, which carries optional absolute or
 * percent increases.
 */
using Mobile.Domain.Tutorial.StateMachine;

namespace Mobile.Domain.Tutorial
{
    public interface ITutorialProgressBarValueService
    {
        void UpdateProgressBarValue(ITutorialState tutorialState);
    }
}
