/*
 * Moves the user away from the current app to the Trade app when that app is no longer available.
 * Copy and Blotter depend on broker configuration flags, Invite on the invite enability provider,
 * and FundsManagement on whether any funds management action is available. Changes to readiness,
 * account info, profile, broker configuration or invite enability each restart the check. Every
 * check runs through one singular async operation that supplies a cancellation token. Dispose
 * removes each subscription and disposes that operation.
 */
using JetBrains.Annotations;

using System;
using System.Threading.Tasks;

using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Invite;
using Mobile.Domain.Parameters;
using Mobile.Domain.ProfileManagement;
using Mobile.Domain.Services.Apps;
using Mobile.ViewModels.Services.Navigation;
using Mobile.Domain.Account;

using Core.Container.Attributes;
using Core.Tools.Cancellation;

using AppKind = Mobile.Domain.Services.App.AppKind;

namespace Mobile.ViewModels.Services
{
	[Export(typeof(IAutomaticNavigationService))]
	public sealed class AutomaticNavigationService : IAutomaticNavigationService, IDisposable
	{
		[NotNull] private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
		[NotNull] private readonly ICurrentAppService _currentAppService;
		[NotNull] private readonly IFundsManagementActionCalculator _fundsManagementActionCalculator;
		[NotNull] private readonly IInviteAppEnabilityProvider _inviteAppEnabilityProvider;
		[NotNull] private readonly IKycProfile _kycProfile;
		[NotNull] private readonly IKycSettingsProvider _kycSettingsProvider;
		[NotNull] private readonly IMultiAppNavigationService _multiAppNavigationService;
		/// <summary>
		/// Wraps the private async check so that every trigger, including events, goes through
		/// Start instead of calling the async method directly.
		/// </summary>
		[NotNull] private readonly ISingularAsyncOperation _redirectIfNeededOperation;
		[NotNull] private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

		public AutomaticNavigationService([NotNull] IFundsManagementActionCalculator fundsManagementActionCalculator, [NotNull] ITradingAccountInfoRepository tradingAccountInfoRepository, [NotNull] IMultiAppNavigationService multiAppNavigationService, [NotNull] IKycSettingsProvider kycSettingsProvider, [NotNull] IKycProfile kycProfile, [NotNull] ICurrentAppService currentAppService, [NotNull] IBrokerConfigurationRepository brokerConfigurationRepository, [NotNull] ISingularAsyncOperationFactory singularAsyncOperationFactory, [NotNull] IInviteAppEnabilityProvider inviteAppEnabilityProvider)
		{
			_fundsManagementActionCalculator = fundsManagementActionCalculator;
			_tradingAccountInfoRepository = tradingAccountInfoRepository;
			_multiAppNavigationService = multiAppNavigationService;
			_kycSettingsProvider = kycSettingsProvider;
			_kycProfile = kycProfile;
			_currentAppService = currentAppService;
			_brokerConfigurationRepository = brokerConfigurationRepository;
			_inviteAppEnabilityProvider = inviteAppEnabilityProvider;
			// The operation is assigned before any handler is attached and before the first check.
			// A trigger arriving earlier would call Start on a null field.
			_redirectIfNeededOperation = singularAsyncOperationFactory.Create(nameof(AutomaticNavigationService), RedirectIfNeeded);
			_kycSettingsProvider.IsReadyChanged += RedirectIfNeeded;
			_tradingAccountInfoRepository.IsReadyChanged += RedirectIfNeeded;
			_tradingAccountInfoRepository.TradingAccountInfo.Updated += RedirectIfNeeded;
			_kycProfile.Updated += RedirectIfNeeded;
			_brokerConfigurationRepository.CurrentBrokerConfigurationChanged += RedirectIfNeeded;
			_inviteAppEnabilityProvider.InviteAppEnabilityChanged += RedirectIfNeeded;
			// Runs the check once at construction, so an app that is already unavailable is left
			// without waiting for an event.
			RedirectIfNeeded();
		}

		public void RedirectIfNeeded()
		{
			_redirectIfNeededOperation.Start();
		}

		/// <summary>
		/// Chooses the rule by the app selected when the run starts. Trade, Compete and Ib are
		/// never redirected from. An AppKind outside the listed values throws.
		/// </summary>
		private async Task RedirectIfNeeded([NotNull] IPublicCancellationToken publicCancellationToken)
		{
			switch (_currentAppService.SelectedApp)
			{
			case AppKind.Copy:
				await RedirectFromCopyAppIfNeeded(publicCancellationToken);
				break;
			case AppKind.Blotter:
				await RedirectFromBlotterAppIfNeeded(publicCancellationToken);
				break;
			case AppKind.FundsManagement:
				await RedirectFromFundsManagementAppIfNeeded(publicCancellationToken);
				break;
			case AppKind.Invite:
				await RedirectFromInviteAppIfNeeded(publicCancellationToken);
				break;
			case AppKind.Trade:
			case AppKind.Compete:
			case AppKind.Ib:
				return;
			default:
				throw new ArgumentOutOfRangeException();
			}
		}

		private async Task RedirectFromBlotterAppIfNeeded([NotNull] IPublicCancellationToken publicCancellationToken)
		{
			if (!_brokerConfigurationRepository.CurrentBrokerConfiguration.IsBlotterEnabled)
			{
				await NavigateToTradeApp(publicCancellationToken);
			}
		}

		private async Task RedirectFromCopyAppIfNeeded([NotNull] IPublicCancellationToken publicCancellationToken)
		{
			if (!_brokerConfigurationRepository.CurrentBrokerConfiguration.IsCopyEnabled)
			{
				await NavigateToTradeApp(publicCancellationToken);
			}
		}

		private async Task RedirectFromFundsManagementAppIfNeeded([NotNull] IPublicCancellationToken publicCancellationToken)
		{
			// The action is computed asynchronously with a null first argument. The selected app
			// is checked again afterwards because it may have changed during the await, and
			// navigating then would override the user's newer choice.
			var fundsManagementAction = await _fundsManagementActionCalculator.GetAvailableFundsManagementAction(null, publicCancellationToken);

			if (_currentAppService.SelectedApp != AppKind.FundsManagement)
			{
				return;
			}

			// Any available action keeps the user in FundsManagement. Only
			// FundsManagementAction.None sends them to Trade.
			if (fundsManagementAction != FundsManagementAction.None)
			{
				return;
			}

			await NavigateToTradeApp(publicCancellationToken);
		}

		private async Task RedirectFromInviteAppIfNeeded([NotNull] IPublicCancellationToken publicCancellationToken)
		{
			if (!_inviteAppEnabilityProvider.IsInviteAppEnabled)
			{
				await NavigateToTradeApp(publicCancellationToken);
			}
		}

		/// <summary>
		/// Every redirect in this class ends in the Trade app, passing null as the second argument
		/// and the run's cancellation token.
		/// </summary>
		private Task NavigateToTradeApp([NotNull] IPublicCancellationToken publicCancellationToken)
		{
			return _multiAppNavigationService.NavigateTo(AppKind.Trade, null, publicCancellationToken);
		}

		/// <summary>
		/// Unsubscribes from the same six events attached in the constructor, so later events no
		/// longer start the operation. The operation itself is disposed last.
		/// </summary>
		public void Dispose()
		{
			_kycSettingsProvider.IsReadyChanged -= RedirectIfNeeded;
			_tradingAccountInfoRepository.IsReadyChanged -= RedirectIfNeeded;
			_tradingAccountInfoRepository.TradingAccountInfo.Updated -= RedirectIfNeeded;
			_kycProfile.Updated -= RedirectIfNeeded;
			_brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= RedirectIfNeeded;
			_inviteAppEnabilityProvider.InviteAppEnabilityChanged -= RedirectIfNeeded;
			_redirectIfNeededOperation.Dispose();
		}
	}
}
