/*
 * Works out whether funds management (deposits or withdrawals, picked by the tab kind given at
 * construction) is allowed for the current account, as a cached boolean value source.
 * CalculateValue reads broker configuration, the broker OAuth settings section, the build
 * configuration, the current linked account and its sharing status. The constructor subscribes
 * Invalidate to the broker configuration, OAuth readiness and linked-account invalidation events
 * so the value is recalculated when they change, and Dispose removes those same three handlers.
 * For example, a live account whose status is Shared yields false, while a non-live shared account
 * yields true.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.Parameters;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Accounts
{
	[Export(InstanceKind.PerDependency, typeof(ICurrentAccountFundsManagementEnabledValueSource))]
	public sealed class CurrentAccountFundsManagementEnabledValueSource :
		ValueSourcePerDependency<bool>,
		ICurrentAccountFundsManagementEnabledValueSource
	{
		private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
		private readonly IGuiSettings<Core.GuiSettings.Model.BrokerOAuthSettingsSection> _brokerOAuthSettingsSection;
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly ICurrentLinkedAccountProvider _currentLinkedAccountProvider;
		/// <summary>
		/// Chooses which OAuth page URL must be present, the deposit one or the withdrawal one.
		/// </summary>
		private readonly FundsManagementTabKind _fundsManagementTabKind;
		private readonly ILastLoggedInUserInformationService _lastLoggedInUserInformationService;
		private readonly ISharingStatusDetectionService _sharingStatusDetectionService;

		public CurrentAccountFundsManagementEnabledValueSource(FundsManagementTabKind fundsManagementTabKind,
			IBrokerConfigurationRepository brokerConfigurationRepository,
			IGuiSettings<Core.GuiSettings.Model.BrokerOAuthSettingsSection> brokerOAuthSettingsSection,
			IBuildConfiguration buildConfiguration,
			ICurrentLinkedAccountProvider currentLinkedAccountProvider,
			ILastLoggedInUserInformationService lastLoggedInUserInformationService,
			ISharingStatusDetectionService sharingStatusDetectionService)
		{
			_fundsManagementTabKind = fundsManagementTabKind;
			_brokerConfigurationRepository = brokerConfigurationRepository;
			_brokerOAuthSettingsSection = brokerOAuthSettingsSection;
			_buildConfiguration = buildConfiguration;
			_currentLinkedAccountProvider = currentLinkedAccountProvider;
			_lastLoggedInUserInformationService = lastLoggedInUserInformationService;
			_sharingStatusDetectionService = sharingStatusDetectionService;

			_brokerConfigurationRepository.CurrentBrokerConfigurationChanged += Invalidate;
			_brokerOAuthSettingsSection.IsReadyChanged += Invalidate;
			_currentLinkedAccountProvider.CurrentLinkedAccount.Invalidated += Invalidate;
		}

		public override void Dispose()
		{
			_brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= Invalidate;
			_brokerOAuthSettingsSection.IsReadyChanged -= Invalidate;
			_currentLinkedAccountProvider.CurrentLinkedAccount.Invalidated -= Invalidate;
			base.Dispose();
		}

		/// <summary>
		/// The checks run in order and the first that decides wins: broker-wide switch, then the
		/// no-account fallback, then the OAuth page URL checks, then the live-and-shared rule.
		/// </summary>
		protected override bool CalculateValue()
		{
			if (!_brokerConfigurationRepository.CurrentBrokerConfiguration.IsFundsManagementEnabled)
			{
				return false;
			}

			// With no linked account there is no account to inspect, so the decision falls back to
			// what was saved about the last logged-in user.
			var currentLinkedAccount = _currentLinkedAccountProvider.CurrentLinkedAccount.Value;
			if (currentLinkedAccount == null)
			{
				return IsLastLoggedInAccountSharedWithMe();
			}

			// The page URL checks apply only when OAuth is enabled in the build, the settings
			// section has loaded and the account is live; in every other case they are skipped.
			if (_buildConfiguration.IsBrokerOAuthEnabled && _brokerOAuthSettingsSection.IsReady &&
			    currentLinkedAccount.IsLive)
			{
				if (_fundsManagementTabKind == FundsManagementTabKind.Deposits &&
				    _brokerOAuthSettingsSection.Section.LiveAccountsDepositPageUrl.IsNullOrEmpty())
				{
					return false;
				}

				if (_fundsManagementTabKind == FundsManagementTabKind.Withdrawal &&
				    _brokerOAuthSettingsSection.Section.LiveAccountsWithdrawalPageUrl.IsNullOrEmpty())
				{
					return false;
				}
			}

			// Reached only when no earlier check returned false; the result is false only for a
			// live account shared with the user, and true otherwise.
			return !(currentLinkedAccount.IsLive &&
			         _sharingStatusDetectionService.GetStatus(currentLinkedAccount) == AccountSharingStatus.Shared);
		}

		/// <summary>
		/// Returns true unless the last user was on a live environment and their sharing status was
		/// Shared, which keeps the no-account case consistent with the live-and-shared rule above.
		/// </summary>
		private bool IsLastLoggedInAccountSharedWithMe()
		{
			return _lastLoggedInUserInformationService.EnvironmentType != EnvironmentType.Live ||
			       _lastLoggedInUserInformationService.SharingStatus != AccountSharingStatus.Shared;
		}
	}
}
