/*
 * Turns the calculator's funds-management action into a back-stack configuration that the
 * navigation layer opens. The embedded screen gets a funds-management stack, and activation gets
 * an activate-account page above a base app. Browser and OAuth actions open the trade app and pass
 * the action inside TradeAppViewModelParameters. Fallback and unknown actions open the plain trade
 * app.
 */
using System;
using System.Threading.Tasks;
using Mobile.Domain.Parameters;
using Mobile.Domain.Services.App;
using Mobile.Domain.Services.Apps;
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Kyc;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Services.Navigation
{
	[Export(typeof(IFundsManagementBackStackService), InstanceKind.Prototype)]
	public class FundsManagementBackStackService : IFundsManagementBackStackService
	{
		//    dependencies
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("FundsManagementBackStackService");
		private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
		private readonly ICurrentAppService _currentAppService;
		private readonly IFundsManagementActionCalculator _fundsManagementActionCalculator;

		public FundsManagementBackStackService(IFundsManagementActionCalculator fundsManagementActionCalculator, ICurrentAppService currentAppService, IBrokerConfigurationRepository brokerConfigurationRepository)
		{
			_fundsManagementActionCalculator = fundsManagementActionCalculator;
			_currentAppService = currentAppService;
			_brokerConfigurationRepository = brokerConfigurationRepository;
		}

		/// <summary>
		/// Awaits the calculator first, so all of its readiness waits happen before any stack is
		/// built.
		/// </summary>
		public async Task<IBackStackConfiguration> GetAvailableBackStack(object parameters, IPublicCancellationToken publicCancellationToken)
		{
			var fundsManagementAction = await _fundsManagementActionCalculator.GetAvailableFundsManagementAction(parameters, publicCancellationToken);
			_logger.Info($"FundsManagementAction: {fundsManagementAction}");

			// The external-browser and OAuth actions share one builder, which passes the action
			// through instead of opening funds management directly. The default arm gives unknown
			// values the same result as Fallback.
			return fundsManagementAction switch
			{
				FundsManagementAction.OpenEmbeddedFundsManagement                => CreateFundsManagementBackStack(parameters),
				FundsManagementAction.OpenLiveDepositInExternalBrowser           => CreateWatchlistBackStackWithNavigationToFundsManagementParameter(fundsManagementAction),
				FundsManagementAction.OpenLiveWithdrawalInExternalBrowser        => CreateWatchlistBackStackWithNavigationToFundsManagementParameter(fundsManagementAction),
				FundsManagementAction.OpenDemoDepositInExternalBrowser           => CreateWatchlistBackStackWithNavigationToFundsManagementParameter(fundsManagementAction),
				FundsManagementAction.OpenDemoWithdrawalInExternalBrowser        => CreateWatchlistBackStackWithNavigationToFundsManagementParameter(fundsManagementAction),
				FundsManagementAction.NavigateToActivateAccount                  => CreateActivateAccountBackStack(),
				FundsManagementAction.OpenDemoWithdrawalBrokerOAuth              => CreateWatchlistBackStackWithNavigationToFundsManagementParameter(fundsManagementAction),
				FundsManagementAction.OpenDemoDepositBrokerOAuth                 => CreateWatchlistBackStackWithNavigationToFundsManagementParameter(fundsManagementAction),
				FundsManagementAction.OpenLiveWithdrawalBrokerOAuth              => CreateWatchlistBackStackWithNavigationToFundsManagementParameter(fundsManagementAction),
				FundsManagementAction.OpenLiveDepositBrokerOAuth                 => CreateWatchlistBackStackWithNavigationToFundsManagementParameter(fundsManagementAction),
				FundsManagementAction.Fallback                                   => CreateFallBackToWatchlist(),
				_                                                                => CreateFallBackToWatchlist()
			};
		}

		/// <summary>
		/// The action travels in TradeAppViewModelParameters.FundsManagementAction, so the trade
		/// app receives which browser or OAuth flow was chosen.
		/// </summary>
		private IBackStackConfiguration CreateWatchlistBackStackWithNavigationToFundsManagementParameter(FundsManagementAction fundsManagementAction)
		{
			return BackStackConfigurationFactory.TradeApp.Create(new TradeAppViewModelParameters
			{
				FundsManagementAction = fundsManagementAction
			});
		}


		/// <summary>
		/// Null parameters give a trade app with no pending funds action.
		/// </summary>
		private static IBackStackConfiguration CreateFallBackToWatchlist()
		{
			return BackStackConfigurationFactory.TradeApp.Create(null);
		}


		/// <summary>
		/// The caller's original parameters reach the funds-management item unchanged, including
		/// its desired tab.
		/// </summary>
		private IBackStackConfiguration CreateFundsManagementBackStack(object parameters)
		{
			//    menu is disabled
			if (!_brokerConfigurationRepository.CurrentBrokerConfiguration.IsBottomMenuEnabled)
			{
				// Without a bottom menu, a parameterless Watchlist entry is placed first and funds
				// management second in the stack.
				return new BackStackConfiguration
				      (
				       new BackStackConfigurationItem(AppKind.Watchlist.ToViewModelType(), null),
				       new BackStackConfigurationItem(AppKind.FundsManagement.ToViewModelType(), parameters)
				      );
			}


			//    base on bottom menu
			return new BackStackConfiguration(new BackStackConfigurationItem(AppKind.FundsManagement.ToViewModelType(), parameters).AsArray());
		}

		/// <summary>
		/// The base item is the currently selected app, except that FundsManagement is swapped for
		/// Watchlist. For example, from Portfolio the stack becomes Portfolio then ActivateAccount;
		/// from FundsManagement it becomes Watchlist then ActivateAccount.
		/// </summary>
		private IBackStackConfiguration CreateActivateAccountBackStack()
		{
			return new BackStackConfiguration
			      (
			       new BackStackConfigurationItem(_currentAppService.SelectedApp == AppKind.FundsManagement ? AppKind.Watchlist.ToViewModelType() : _currentAppService.SelectedApp.ToViewModelType()),
			       new BackStackConfigurationItem(typeof(ActivateAccountViewModel))
			      );
		}
	}
}
