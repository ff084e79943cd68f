/*
 * Holds the current view model pair and the expected next pair, which can be null.
 */
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
    public interface ITutorialStateParameters
    {
        ITopViewModelAndCurrentTabViewModel Current { get; }

        [CanBeNull]
        ITopViewModelAndCurrentTabViewModel ExpectedNext { get; }
    }
}
