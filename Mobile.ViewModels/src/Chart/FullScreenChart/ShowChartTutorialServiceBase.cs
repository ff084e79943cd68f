/*
 * Decides whether to offer the chart tutorial and handles the user's answer. Two flags in the
 * persistence service suppress the offer. The first marks a "later" choice for the current
 * session, and the second marks the tutorial as already shown. Otherwise a confirmation dialog is
 * shown, and its result sets the matching flag and records an analytics event. For the "Start"
 * choice the actual tutorial is delegated to the ShowTutorial method that derived classes supply.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.PopupNotifications;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    
    public abstract class ShowChartTutorialServiceBase : IShowChartTutorialService
    {
        private readonly IAnalyticService _analyticService;
        private readonly IChartTutorialPersistenceService _chartTutorialPersistenceService;
        private readonly IDialogService _dialogService;
        private readonly ISingleStatePopupNotificationFactory _singleStatePopupNotificationFactory;

        protected ShowChartTutorialServiceBase(IChartTutorialPersistenceService chartTutorialPersistenceService, IDialogService dialogService,
            ISingleStatePopupNotificationFactory singleStatePopupNotificationFactory, IAnalyticService analyticService)
        {
            _chartTutorialPersistenceService = chartTutorialPersistenceService;
            _dialogService = dialogService;
            _singleStatePopupNotificationFactory = singleStatePopupNotificationFactory;
            _analyticService = analyticService;
        }

        /// <summary>
        /// Returns false only when no dialog was shown; a shown dialog gives true even if its
        /// result was not successful.
        /// </summary>
        public async Task<bool> ShowTutorialIfNeeded(IPublicCancellationToken publicCancellationToken)
        {
            // Either flag skips the dialog; the session flag is set only by Later, and IsShown by
            // NoThanks and Start.
            if (_chartTutorialPersistenceService.IsPressedLaterInCurrentApplicationSession ||
                _chartTutorialPersistenceService.IsShown)
                return false;

            var dialogResult = await _dialogService.ShowChartTutorialConfirmation(publicCancellationToken);

            // An unsuccessful result sets no flags, so the next call offers the dialog again.
            if (!dialogResult.IsSuccess)
                return true;

            switch (dialogResult.Value)
            {
                // NoThanks marks the tutorial as shown for good and shows an information popup
                // saying the tips stay available in chart settings.
                case ChartTutorialConfirmationResult.NoThanks:
                {
                    _chartTutorialPersistenceService.IsShown = true;
                    _singleStatePopupNotificationFactory
                        .CreateInformation(MobileStrings.EnjoyYourChartTradingExperience,
                            MobileStrings.IfNeededYouCanAlwaysAccessTheTooltipsAgainInChartSettings)
                        .Show();
                    _analyticService.Track(
                        new ChartTutorialSkipped(ChartTutorialSkippedMethod.NoThanks));
                    break;
                }
                // Later sets only the session flag; IsShown stays false.
                case ChartTutorialConfirmationResult.Later:
                {
                    _chartTutorialPersistenceService.IsPressedLaterInCurrentApplicationSession = true;
                    _analyticService.Track(new ChartTutorialSkipped(ChartTutorialSkippedMethod.Later));
                    break;
                }
                case ChartTutorialConfirmationResult.Start:
                {
                    // IsShown is set before the tutorial is awaited, so a tutorial that throws or
                    // is cancelled still counts as shown.
                    _chartTutorialPersistenceService.IsShown = true;
                    _analyticService.Track(new ChartTutorialStarted(ChartTutorialStartedMethod.Start));
                    await ShowTutorial(publicCancellationToken);
                    break;
                }
                default:
                    // Any enum value without a case here throws instead of returning.
                    throw new ArgumentOutOfRangeException();
            }

            return true;
        }
        
        /// <summary>
        /// Derived classes supply the tutorial itself; it is awaited here with the same
        /// cancellation token the dialog used.
        /// </summary>
        public abstract Task ShowTutorial(IPublicCancellationToken publicCancellationToken);
    }
}
