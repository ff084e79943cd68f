/*
 * Decides which funds-management action to take for the current trader account, which
 * FundsManagementBackStackService then turns into navigation. The public entry point logs
 * parameter problems, then runs a chain of early-return checks. Broker configuration comes first,
 * then the current account, then separate demo and live decision trees. Each tree waits for the
 * provider or settings section it needs (ReadyAsync) before reading it. In both trees, OAuth,
 * sponsor redirects and settings flags are checked in a fixed order, so the first matching rule
 * wins and Fallback is the default.
 */
using System;
using System.Threading.Tasks;
using Mobile.Domain.Parameters;
using Mobile.Domain.GuiSettings;
using Core.GuiSettings.Model;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Extensions;
using Mobile.Domain.User;
using Mobile.Domain.Account;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Social;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Core.GuiSettings.Model.FundsManagement;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.ProfileManagement;
using Core.GuiSettings;
using Mobile.Domain.CId.Account;
using Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.ViewModels.Services.Navigation
{
    [Export(typeof(IFundsManagementActionCalculator), InstanceKind.Prototype)]
	public sealed class FundsManagementActionCalculator : IFundsManagementActionCalculator
	{
		/// <summary>
		/// One static logger is shared by every instance and writes all the Info traces of the
		/// decision path.
		/// </summary>
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("FundsManagementActionCalculator");

		private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
		private readonly IGuiSettings<BrokerOAuthSettingsSection> _brokerOAuthSettingsSection;
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
		private readonly IGuiSettings<FundsManagementSettingsSection> _fundsManagementSettingsSection;
		private readonly IKycProfileRepository _kycProfileRepository;
		private readonly IKycSettingsProvider _kycSettingsProvider;
		private readonly IGuiSettings<ProfileManagementSettingsSection> _profileManagementSettingsSection;
		private readonly ISharingStatusDetectionService _sharingStatusDetectionService;
		private readonly ISponsorInfoRepository _sponsorInfoRepository;

		/// <summary>
		/// Only stores the injected dependencies; no readiness waiting happens here, so each
		/// provider is awaited later in the branch that reads it.
		/// </summary>
		public FundsManagementActionCalculator(IKycProfileRepository kycProfileRepository,
		                                       ICurrentTraderAccountProvider currentTraderAccountProvider,
		                                       IBuildConfiguration buildConfiguration,
		                                       IBrokerConfigurationRepository brokerConfigurationRepository,
		                                       IGuiSettings<ProfileManagementSettingsSection> profileManagementSettingsSection,
		                                       IGuiSettings<FundsManagementSettingsSection> fundsManagementSettingsSection,
		                                       IKycSettingsProvider kycSettingsProvider,
		                                       IGuiSettings<BrokerOAuthSettingsSection> brokerOAuthSettingsSection,
		                                       ISharingStatusDetectionService sharingStatusDetectionService,
		                                       ISponsorInfoRepository sponsorInfoRepository)
		{
			_brokerOAuthSettingsSection = brokerOAuthSettingsSection;
			_kycProfileRepository = kycProfileRepository;
			_currentTraderAccountProvider = currentTraderAccountProvider;
			_buildConfiguration = buildConfiguration;
			_brokerConfigurationRepository = brokerConfigurationRepository;
			_profileManagementSettingsSection = profileManagementSettingsSection;
			_fundsManagementSettingsSection = fundsManagementSettingsSection;
			_kycSettingsProvider = kycSettingsProvider;
			_sharingStatusDetectionService = sharingStatusDetectionService;
			_sponsorInfoRepository = sponsorInfoRepository;
		}

		/// <summary>
		/// Assert only logs, so any object, including null, reaches the calculation. Non-matching
		/// parameters are treated as a deposit request.
		/// </summary>
		public async Task<FundsManagementAction> GetAvailableFundsManagementAction(object parameters, IPublicCancellationToken publicCancellationToken)
		{
			Assert(parameters);

			return await GetAvailableAction(parameters, publicCancellationToken);
		}

		/// <summary>
		/// The broker check runs before any await, so a broker with funds management disabled
		/// returns Fallback without waiting for the account provider.
		/// </summary>
		private async Task<FundsManagementAction> GetAvailableAction(object parameters, IPublicCancellationToken publicCancellationToken)
		{
			//    funds management is disabled
			if (!_brokerConfigurationRepository.CurrentBrokerConfiguration.IsFundsManagementEnabled)
			{
				_logger.Info("Funds management is disabled for current broker");
				return FundsManagementAction.Fallback;
			}


			//    current account is not set
			await _currentTraderAccountProvider.ReadyAsync(publicCancellationToken);
			// Read only after ReadyAsync has completed; a null account after readiness means no
			// account is selected.
			var cIdTraderAccount = _currentTraderAccountProvider.CurrentTraderAccount;
			if (cIdTraderAccount == null)
			{
				_logger.Info("Current trader account is not set");
				return FundsManagementAction.Fallback;
			}

			// The IsLive flag alone picks the branch. Only the live branch needs the account
			// object, for the sharing check.
			return cIdTraderAccount.IsLive
				       //    live account
				       ? await GetAvailableActionForLiveAccount(parameters, cIdTraderAccount, publicCancellationToken)
				       //    demo account
				       : await GetAvailableActionForDemoAccount(parameters, publicCancellationToken);
		}


		//    non-live account
		private async Task<FundsManagementAction> GetAvailableActionForDemoAccount(object parameters, IPublicCancellationToken publicCancellationToken)
		{
			// Null parameters, another parameter type, or a missing DesiredTabKind all default to
			// Deposits. For example, passing null makes this a demo deposit request.
			var fundsManagementTabKind = (parameters as FundsManagementViewModelParameters)?.DesiredTabKind ?? FundsManagementTabKind.Deposits;
			_logger.Info($"TabKind: {fundsManagementTabKind}");

			// With broker OAuth on, a Deposits or Withdrawal request always returns inside this
			// block. Each allow flag only chooses between the OAuth flow and the embedded screen,
			// and any other tab kind falls through.
			if (_buildConfiguration.IsBrokerOAuthEnabled)
			{
				await _brokerOAuthSettingsSection.ReadyAsync(publicCancellationToken);

				if (_brokerOAuthSettingsSection.Section.AllowDemoAccountsDeposit)
				{
					if (fundsManagementTabKind == FundsManagementTabKind.Deposits)
					{
						return FundsManagementAction.OpenDemoDepositBrokerOAuth;
					}
				}
				else
				{
					if (fundsManagementTabKind == FundsManagementTabKind.Deposits)
					{
						return FundsManagementAction.OpenEmbeddedFundsManagement;
					}
				}

				// Reached only when the tab kind is not Deposits, because every Deposits request
				// has already returned above.
				if (_brokerOAuthSettingsSection.Section.AllowDemoAccountsWithdrawal)
				{
					if (fundsManagementTabKind == FundsManagementTabKind.Withdrawal)
					{
						return FundsManagementAction.OpenDemoWithdrawalBrokerOAuth;
					}
				}
				else
				{
					if (fundsManagementTabKind == FundsManagementTabKind.Withdrawal)
					{
						return FundsManagementAction.OpenEmbeddedFundsManagement;
					}
				}
			}

			// This section is only read from the DemoDepositWithdrawal check onward; the sponsor
			// checks between do not depend on it.
			await _fundsManagementSettingsSection.ReadyAsync(publicCancellationToken);

			//    sponsor info -> demo withdrawal redirect
			if (_sponsorInfoRepository?.IsReady == true && _sponsorInfoRepository.SponsorInfo?.SponsorSettings is { WithdrawalRedirect: true } && _sponsorInfoRepository.SponsorInfo.BrokerReferralLink.HasChars())
			{
				// The sponsor checks ignore the requested tab, and the withdrawal redirect is
				// tested first, so it wins when both redirect flags are set. A blank
				// BrokerReferralLink disables both redirects.
				return FundsManagementAction.OpenDemoWithdrawalInExternalBrowser;
			}

			//    sponsor info -> demo deposit redirect
			if (_sponsorInfoRepository?.IsReady == true && _sponsorInfoRepository.SponsorInfo?.SponsorSettings is { DepositRedirect: true } && _sponsorInfoRepository.SponsorInfo.BrokerReferralLink.HasChars())
			{
				return FundsManagementAction.OpenDemoDepositInExternalBrowser;
			}

			// A missing DemoDepositWithdrawal block ends the decision here, before any of its
			// flags are read.
			if (_fundsManagementSettingsSection.Section.DemoDepositWithdrawal == null)
			{
				_logger.Info("DemoDepositWithdrawal is null in gui settings");
				return FundsManagementAction.Fallback;
			}

			//    demo deposit/withdrawal from application
			if (_fundsManagementSettingsSection.Section.DemoDepositWithdrawal.AllowDemoDepositWithdrawalFromApplication)
			{
				// This flag sends both deposit and withdrawal to the embedded screen, ahead of
				// OpenWebPage.
				_logger.Info("AllowDemoDepositWithdrawalFromApplication is true in gui settings");
				return FundsManagementAction.OpenEmbeddedFundsManagement;
			}

			//    demo withdrawal and open web page
			if (fundsManagementTabKind is FundsManagementTabKind.Withdrawal && _fundsManagementSettingsSection.Section.DemoDepositWithdrawal.OpenWebPage)
			{
				// Example: demo, OAuth off, no sponsor redirect, in-app flag false, OpenWebPage
				// true, tab Withdrawal gives OpenDemoWithdrawalInExternalBrowser.
				return FundsManagementAction.OpenDemoWithdrawalInExternalBrowser;
			}

			//    demo deposit and open web page
			if (fundsManagementTabKind is FundsManagementTabKind.Deposits && _fundsManagementSettingsSection.Section.DemoDepositWithdrawal.OpenWebPage)
			{
				// With null parameters the tab is Deposits, so OpenWebPage alone leads here.
				return FundsManagementAction.OpenDemoDepositInExternalBrowser;
			}

			// Reached when OpenWebPage is false, or when the tab kind is neither Deposits nor
			// Withdrawal.
			_logger.Info("No matched conditions. Fallback");
			return FundsManagementAction.Fallback;
		}


		//    live account
		private async Task<FundsManagementAction> GetAvailableActionForLiveAccount(object parameters, ICIdTraderAccount cIdTraderAccount, IPublicCancellationToken publicCancellationToken)
		{
			//    account is shared with me
			if (_sharingStatusDetectionService.GetStatus(cIdTraderAccount) == AccountSharingStatus.IAmViewer)
			{
				// A viewer of a shared account gets no funds action, and this check comes before
				// every other live rule.
				_logger.Info("Current trader account is shared with me");
				return FundsManagementAction.Fallback;
			}


			//    broker OAuth
			if (_buildConfiguration.IsBrokerOAuthEnabled)
			{
				// On live accounts the OAuth decision rests only on the requested tab, not on any
				// allow flag.
				await _brokerOAuthSettingsSection.ReadyAsync(publicCancellationToken);

				// Withdrawal requires the exact parameter type with DesiredTabKind Withdrawal.
				// Null or other parameters fall to the deposit action below.
				if (parameters is FundsManagementViewModelParameters { DesiredTabKind: FundsManagementTabKind.Withdrawal })
				{
					_logger.Info("Current trader account is live and withdrawal is requested and broker OAuth is enabled and embedded deposit/withdrawal is disabled");
					return FundsManagementAction.OpenLiveWithdrawalBrokerOAuth;
				}

				_logger.Info("Current trader account is live and deposit is requested and broker OAuth is enabled and embedded deposit/withdrawal is disabled");
				return FundsManagementAction.OpenLiveDepositBrokerOAuth;
			}


			//    sponsor info -> withdrawal redirect
			if (_sponsorInfoRepository?.IsReady == true && _sponsorInfoRepository.SponsorInfo?.SponsorSettings is { WithdrawalRedirect: true } && _sponsorInfoRepository.SponsorInfo.BrokerReferralLink.HasChars())
			{
				// As in the demo path, the withdrawal redirect is tested before the deposit
				// redirect, whatever tab was requested.
				return FundsManagementAction.OpenLiveWithdrawalInExternalBrowser;
			}


			//    sponsor info -> deposit redirect
			if (_sponsorInfoRepository?.IsReady == true && _sponsorInfoRepository.SponsorInfo?.SponsorSettings is { DepositRedirect: true } && _sponsorInfoRepository.SponsorInfo.BrokerReferralLink.HasChars())
			{
				return FundsManagementAction.OpenLiveDepositInExternalBrowser;
			}

			//    embedded deposit/withdrawal is disabled
			if (_buildConfiguration.EmbeddedDepositWithdrawalConfiguration?.IsEnabled != true)
			{
				//    withdrawal
				if (parameters is FundsManagementViewModelParameters { DesiredTabKind: FundsManagementTabKind.Withdrawal })
				{
					_logger.Info("Current trader account is live and withdrawal is requested and embedded deposit/withdrawal is disabled and broker OAuth is disabled");
					return FundsManagementAction.OpenLiveWithdrawalInExternalBrowser;
				}

				//    deposit
				_logger.Info("Current trader account is live and deposit is requested and embedded deposit/withdrawal is disabled and broker OAuth is disabled");
				// Null parameters also land here, so they are handled as a live deposit.
				return FundsManagementAction.OpenLiveDepositInExternalBrowser;
			}

			// The profile-management and KYC sources are awaited only when the embedded screen is
			// possible, so simpler configurations never wait on them.
			await _profileManagementSettingsSection.ReadyAsync(publicCancellationToken);

			//    fluid onboarding is disabled
			if (!_profileManagementSettingsSection.Section.IsFluidOnboardingEnabled)
			{
				_logger.Info("Current trader account is live and fluid onboarding is disabled");
				return FundsManagementAction.OpenEmbeddedFundsManagement;
			}

			// The KYC profile is read only after readiness; its Status alone drives the switch
			// below.
			await _kycProfileRepository.ReadyAsync(publicCancellationToken);
			_logger.Info("Current trader account is live and fluid onboarding is enabled and status is {status}", _kycProfileRepository.KycProfile.Status);

			// Expired, New and PendingVoucher send the user to activation, and Verified opens the
			// embedded screen. Submitted depends on per-country settings, and any other status
			// gives Fallback. The Submitted arm awaits only when that status matches.
			return _kycProfileRepository.KycProfile.Status switch
			{
				Status.Expired => FundsManagementAction.NavigateToActivateAccount,
				Status.New => FundsManagementAction.NavigateToActivateAccount,
				Status.PendingVoucher => FundsManagementAction.NavigateToActivateAccount,
				Status.Submitted => await GetAvailableActionForSubmittedProfile(publicCancellationToken),
				Status.Verified => FundsManagementAction.OpenEmbeddedFundsManagement,
				_ => FundsManagementAction.Fallback
			};
		}

		/// <summary>
		/// Called only for a live account whose KYC profile is Submitted.
		/// </summary>
		private async Task<FundsManagementAction> GetAvailableActionForSubmittedProfile(IPublicCancellationToken publicCancellationToken)
		{
			// Settings are read only after the provider is ready; a section still missing then
			// gives Fallback.
			await _kycSettingsProvider.ReadyAsync(publicCancellationToken);

			if (_kycSettingsProvider.Settings?.KycPerCountrySettingsSection == null)
			{
				_logger.Info("Current trader account is live and fluid onboarding is enabled and status is submitted and kyc settings are not set");
				return FundsManagementAction.Fallback;
			}

			_logger.Info("Current trader account is live and fluid onboarding is enabled and status is submitted and kyc settings are set and deposit when status submitted is {depositWhenStatusSubmitted}", _kycSettingsProvider.Settings.KycPerCountrySettingsSection.IsDepositWhenStatusSubmittedEnabled);
			// For example, a Submitted profile with IsDepositWhenStatusSubmittedEnabled false is
			// sent to account activation instead of deposit.
			return _kycSettingsProvider.Settings.KycPerCountrySettingsSection.IsDepositWhenStatusSubmittedEnabled ? FundsManagementAction.OpenEmbeddedFundsManagement : FundsManagementAction.NavigateToActivateAccount;
		}

		/// <summary>
		/// This only logs developer errors. It never throws and never changes the calculated
		/// action, so a Elronex broker still gets a result.
		/// </summary>
		private void Assert(object parameters)
		{
			//    assert
			if (_buildConfiguration.IsElronexBroker)
			{
				// Logged on every call for this broker, and the calculation still runs.
				_logger.DevError("Elronex is not supported due to quick deposit");
			}


			// Null is accepted silently; only a non-null object of another type is reported, by
			// its type name.
			if (parameters != null && parameters is not FundsManagementViewModelParameters)
			{
				_logger.DevError(parameters.GetType().ToString());
			}
		}
	}
}
