namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
    /// <summary>
    /// Pairs the screen for a step with an optional next screen. When ExpectedNext is null, only
    /// Current is checked.
    /// </summary>
    public class TutorialStateParameters : ITutorialStateParameters
    {
        public TutorialStateParameters(
            ITopViewModelAndCurrentTabViewModel current,
            ITopViewModelAndCurrentTabViewModel expectedNext = null)
        {
            Current = current;
            ExpectedNext = expectedNext;
        }

        public ITopViewModelAndCurrentTabViewModel Current { get; }

        /// <summary>
        /// If expected step is complete, determines what screen we will show next - it is needed to
        /// prevent double navigation.
        /// </summary>
        public ITopViewModelAndCurrentTabViewModel ExpectedNext { get; }
    }
}
