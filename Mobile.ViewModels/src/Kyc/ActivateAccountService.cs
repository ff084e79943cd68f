/*
 * Decides when a live account must be sent to the activate-account screen, and handles an explicit
 * request to activate. Both public paths wait for the KYC status provider to be ready. The
 * explicit request shows a profile-submitted dialog or pushes the screen. The check-and-navigate
 * path also reads the trading account's type and access rights first.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Extensions;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Kyc.Dialogs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Kyc;

[Export(typeof(IActivateAccountService))]
public class ActivateAccountService : IActivateAccountService
{
    private readonly IKycDialogService _kycDialogService;
    private readonly IKycProfileStatusProvider _kycProfileStatusProvider;
    private readonly INavigationService _navigationService;
    private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

    public ActivateAccountService(
        INavigationService navigationService,
        IKycDialogService kycDialogService,
        IKycProfileStatusProvider kycProfileStatusProvider,
        ITradingAccountInfoRepository tradingAccountInfoRepository)
    {
        _navigationService = navigationService;
        _kycDialogService = kycDialogService;
        _kycProfileStatusProvider = kycProfileStatusProvider;
        _tradingAccountInfoRepository = tradingAccountInfoRepository;
    }
        
    /// <summary>
    /// While the KYC status is not ready this does nothing. Submitted shows the dialog. Any other
    /// status pushes the view directly, without the demo and read-only checks in
    /// NeedActivateAccount.
    /// </summary>
    public void ShowSubmittedDialogOrNavigate()
    {
        if (_kycProfileStatusProvider.IsNotReady()) return;

        if (_kycProfileStatusProvider.Status == Status.Submitted)
            _kycDialogService.ShowProfileSubmittedDialogAsync();
        else
            NavigateToActivateAccountView();
    }

    /// <summary>
    /// The returned flag is the same one that decided navigation, so true means the push happened.
    /// </summary>
    public bool TryNavigateToActivateAccountIfNeed()
    {
        var accountStatus = NeedActivateAccount();

        if (accountStatus)
            NavigateToActivateAccountView();

        return accountStatus;
    }

    /// <summary>
    /// Demo accounts never need activation. For example, a live Unverified account with ReadOnly
    /// rights gives true, and the same account with other rights gives false.
    /// </summary>
    private bool NeedActivateAccount()
    {
        if (_tradingAccountInfoRepository.TradingAccountInfo.Type == EnvironmentType.Demo) return false;
        
        if (_kycProfileStatusProvider.IsReady)
        {
            if (_kycProfileStatusProvider.Status == Status.Failed || _kycProfileStatusProvider.Status == Status.Unverified)
                return _tradingAccountInfoRepository.TradingAccountInfo.AccessRights == TraderAccessRights.ReadOnly;
        }

        return false;
    }

    /// <summary>
    /// A null argument is passed to the push, so the view model receives no navigation parameter.
    /// </summary>
    private void NavigateToActivateAccountView() => _navigationService.Push(typeof(ActivateAccountViewModel), null);
}
