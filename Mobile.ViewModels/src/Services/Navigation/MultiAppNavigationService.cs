/*
 * Routes a request to open an app kind. FundsManagement is handled separately: the
 * external-browser service is tried first, and only if it reports false is
 * FundsManagementViewModel pushed on top of the current stack. Every other kind asks the back
 * stack service for a configuration and replaces the navigation stack with it.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.Apps.FundsManagementApp;

namespace Mobile.ViewModels.Services.Navigation
{
    [Export(InstanceKind.Transient, typeof(IMultiAppNavigationService))]
    public sealed class MultiAppNavigationService : IMultiAppNavigationService
	{
	    private readonly IMultiAppBackStackService _multiAppBackStackService;
	    private readonly INavigationService _navigationService;
	    private readonly IOpenFundsManagementInExternalBrowserService _openFundsManagementInExternalBrowserService;

	    public MultiAppNavigationService(INavigationService navigationService,
		                                 IMultiAppBackStackService multiAppBackStackService,
		                                 IOpenFundsManagementInExternalBrowserService openFundsManagementInExternalBrowserService)
	    {
		    _navigationService = navigationService;
		    _multiAppBackStackService = multiAppBackStackService;
		    _openFundsManagementInExternalBrowserService = openFundsManagementInExternalBrowserService;
	    }

		public async Task NavigateTo(AppKind appKind, object parameters, IPublicCancellationToken publicCancellationToken)
		{
            _logger.Info($"NavigateTo: {appKind}");
		    if (appKind == AppKind.FundsManagement)
		    {
		        // A true result means the app was opened outside, so nothing is pushed.
		        if (await _openFundsManagementInExternalBrowserService.TryOpenFundsManagementInExternalBrowser(appKind, parameters, publicCancellationToken))
		        {
                    return;
		        }
		        // Push rather than SetBackStack, so the screens beneath are kept.
		        _navigationService.Push(typeof(FundsManagementViewModel), parameters);
		        return;
		    }
		    var backStackConfiguration = await _multiAppBackStackService.GetBackStack(appKind, parameters, publicCancellationToken);
			// Replaces the stack in one step with the configuration built for this kind.
			_navigationService.SetBackStack(backStackConfiguration);
		}

	    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MultiAppNavigationService));
    }
}
