/*
 * Maps a tutorial step to its state parameters; the result can be null.
 */
using Mobile.Domain.Tutorial;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
    public interface ITutorialStateParametersProvider
    {
        [CanBeNull]
        ITutorialStateParameters Get(TutorialStep tutorialStep);
    }
}
