/*
 * Carries the navigation input for the start-copying page: the provider id plus an optional
 * preselected account and an optional menu location that InitializeAsync applies when present.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
    public class StartCopyingViewModelParameters
    {
        public long StrategyProviderId { get; init; }

        public ParentAccountParameters? SelectedAccountParameters { get; init; }

        public ActionMenuLocation? ActionMenuLocation { get; init; }

        /// <summary>
        /// Sets only the id, so the page selects a not-followed account and keeps its default menu
        /// location.
        /// </summary>
        public static StartCopyingViewModelParameters CreateFrom(IStrategyProvider strategyProvider)
        {
            return new StartCopyingViewModelParameters
            {
                StrategyProviderId = strategyProvider.Id,
            };
        }
    }
}
