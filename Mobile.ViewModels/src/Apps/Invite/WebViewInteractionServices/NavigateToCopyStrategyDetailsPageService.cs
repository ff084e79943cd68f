/*
 * Opens the copy-strategy details screen for a strategy id that arrives as text from a web-view
 * link. NavigateToStrategy rejects blank or non-numeric ids with an info log. Otherwise it pushes
 * StrategyProviderDetailsTabbedViewModel with the parsed long id, and any exception along the way
 * is logged and swallowed.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Invite.WebViewInteractionServices
{
    [Export(InstanceKind.NonShared, typeof(INavigateToCopyStrategyDetailsPageService))]
    public class NavigateToCopyStrategyDetailsPageService : INavigateToCopyStrategyDetailsPageService
    {
        #region Constants

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(NavigateToCopyStrategyDetailsPageService));

        #endregion

        #region Fields

        private readonly INavigationService _navigationService;

        #endregion

        #region Construction

        public NavigateToCopyStrategyDetailsPageService(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        #endregion

        #region Implementation of INavigateToCopyStrategyDetailsPageService

        /// <summary>
        /// The body contains no await, so it runs to the end before returning. Because the catch
        /// below handles every Exception, the returned task does not fault.
        /// </summary>
        public async Task NavigateToStrategy(string strategyIdAsString)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(strategyIdAsString))
                {
                    _logger.Info("Empty strategyId from a link in ExternalBrowser from WebView");
                    return;
                }

                // Uses long.TryParse with default integer rules. "42" becomes 42 and surrounding
                // spaces are allowed. "4.2", "abc" or a value past the long range such as
                // 9223372036854775808 fail and are only logged.
                if (!long.TryParse(strategyIdAsString, out var strategyIdLong))
                {
                    _logger.Info("Failed to parse strategyId from a link in ExternalBrowser from WebView");
                    return;
                }

                _navigationService.Push(typeof(StrategyProviderDetailsTabbedViewModel),
                    StrategyProviderDetailsTabbedViewModelParameters.Create(strategyIdLong));
            }
            catch (Exception ex)
            {
                _logger.Info("Failed to open a link in ExternalBrowser from WebView");
                _logger.Error(ex);
            }
        }

        #endregion
    }
}
