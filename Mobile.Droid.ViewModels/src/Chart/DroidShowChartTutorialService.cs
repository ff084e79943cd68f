/*
 * Android chart tutorial service. The shared base receives the persistence, dialog, popup and
 * analytics dependencies, while this class keeps only the navigation service and overrides
 * ShowTutorial to open the tutorial dialog screen.
 */
using Mobile.Domain.Analytic;
using Mobile.Domain.PopupNotifications;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Core.Tools.Cancellation;
using System.Threading.Tasks;

namespace Mobile.Droid.ViewModels.Chart
{
	public sealed class DroidShowChartTutorialService : ShowChartTutorialServiceBase
    {
        private readonly INavigationService _navigationService;

        public DroidShowChartTutorialService(INavigationService navigationService, 
                                             IChartTutorialPersistenceService chartTutorialPersistenceService, 
                                             IDialogService dialogService, 
                                             ISingleStatePopupNotificationFactory singleStatePopupNotificationFactory, 
                                             IAnalyticService analyticService)
            : base(chartTutorialPersistenceService, dialogService, singleStatePopupNotificationFactory, analyticService)
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// The cancellation token is not consulted. The tutorial is pushed by view model type with
        /// a null argument, and the returned task completes as soon as Push returns.
        /// </summary>
        public override async Task ShowTutorial(IPublicCancellationToken e)
        {
            _navigationService.Push(typeof(ChartTutorialDialogFragmentViewModel), null);
        }
    }
}
