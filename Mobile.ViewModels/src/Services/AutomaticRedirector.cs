/*
 * Watches readiness and update events from KYC settings, trading account info, the KYC profile,
 * broker configuration, and the Invite and Automate enability providers. On any of them it asks
 * the redirection target provider whether the currently selected app should be left for another
 * one. Every event goes to the parameterless CheckAndRedirectIfNeeded, which only starts a
 * singular async operation. That operation runs the cancellable overload, which queries the target
 * provider and navigates when it gets an app kind back. Dispose detaches every handler and
 * disposes the operation, so events raised afterwards no longer start checks.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Automate;
using Mobile.Domain.Async;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Invite;
using Mobile.Domain.ProfileManagement;
using Mobile.Domain.Services.Apps;
using Mobile.Domain.Account;
using Mobile.Domain.Parameters;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Services
{
  [Export(typeof(IAutomaticRedirector))]
  public class AutomaticRedirector : IAutomaticRedirector
  {
    private readonly IAutomateAppEnabilityProvider _automateAppEnabilityProvider;
    private readonly IAutomaticRedirectionTargetProvider _automaticRedirectionTargetProvider;
    private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
    private readonly ICurrentAppService _currentAppService;
    private readonly IInviteAppEnabilityProvider _inviteAppEnabilityProvider;
    private readonly IKycProfile _kycProfile;
    private readonly IKycSettingsProvider _kycSettingsProvider;
    private readonly IMultiAppNavigationService _multiAppNavigationService;
    private readonly ISingularAsyncOperation _redirectIfNeededOperation;
    private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

    public AutomaticRedirector(IAutomaticRedirectionTargetProvider automaticRedirectionTargetProvider,
      ISingularAsyncOperationFactory singularAsyncOperationFactory, ICurrentAppService currentAppService,
      IMultiAppNavigationService multiAppNavigationService, IKycSettingsProvider kycSettingsProvider,
      ITradingAccountInfoRepository tradingAccountInfoRepository, IKycProfile kycProfile,
      IBrokerConfigurationRepository brokerConfigurationRepository, IInviteAppEnabilityProvider inviteAppEnabilityProvider,
      IAutomateAppEnabilityProvider automateAppEnabilityProvider)
    {
      _automaticRedirectionTargetProvider = automaticRedirectionTargetProvider;
      _currentAppService = currentAppService;
      _multiAppNavigationService = multiAppNavigationService;
      _kycSettingsProvider = kycSettingsProvider;
      _tradingAccountInfoRepository = tradingAccountInfoRepository;
      _kycProfile = kycProfile;
      _brokerConfigurationRepository = brokerConfigurationRepository;
      _inviteAppEnabilityProvider = inviteAppEnabilityProvider;
      _automateAppEnabilityProvider = automateAppEnabilityProvider;
      // Created before the subscriptions below, so the field is already set by the time any
      // subscribed event calls Start on it; the operation wraps the cancellable overload under the
      // name given here.
      _redirectIfNeededOperation = singularAsyncOperationFactory.Create("AutomaticRedirector", CheckAndRedirectIfNeeded);

      _kycSettingsProvider.IsReadyChanged += CheckAndRedirectIfNeeded;
      _tradingAccountInfoRepository.IsReadyChanged += CheckAndRedirectIfNeeded;
      _tradingAccountInfoRepository.TradingAccountInfo.Updated += CheckAndRedirectIfNeeded;
      _kycProfile.Updated += CheckAndRedirectIfNeeded;
      _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += CheckAndRedirectIfNeeded;
      _inviteAppEnabilityProvider.InviteAppEnabilityChanged += CheckAndRedirectIfNeeded;
      _automateAppEnabilityProvider.EnabilityChanged += CheckAndRedirectIfNeeded;
    }

    /// <summary>
    /// Shared handler for the seven event subscriptions; it ignores which source fired and hands
    /// off to the singular operation, which runs the check below.
    /// </summary>
    private void CheckAndRedirectIfNeeded()
    {
      _redirectIfNeededOperation.Start();
    }

    private async Task CheckAndRedirectIfNeeded(IPublicCancellationToken cancellationToken)
    {
      // The selected app is read when the operation runs, not when the event fired, and the second
      // argument is passed as null. A null result means no redirect; otherwise navigation goes to
      // that app kind with a null second argument and the same token.
      var appKind = await _automaticRedirectionTargetProvider.CheckIfRedirectionNeeded(_currentAppService.SelectedApp,
        null, cancellationToken);
      if (appKind != null)
        await _multiAppNavigationService.NavigateTo(appKind.Value, null, cancellationToken);
    }

    public void Dispose()
    {
      _kycSettingsProvider.IsReadyChanged -= CheckAndRedirectIfNeeded;
      _tradingAccountInfoRepository.IsReadyChanged -= CheckAndRedirectIfNeeded;
      _tradingAccountInfoRepository.TradingAccountInfo.Updated -= CheckAndRedirectIfNeeded;
      _kycProfile.Updated -= CheckAndRedirectIfNeeded;
      _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= CheckAndRedirectIfNeeded;
      _inviteAppEnabilityProvider.InviteAppEnabilityChanged -= CheckAndRedirectIfNeeded;
      _automateAppEnabilityProvider.EnabilityChanged -= CheckAndRedirectIfNeeded;
      _redirectIfNeededOperation.Dispose();
    }
  }
}
