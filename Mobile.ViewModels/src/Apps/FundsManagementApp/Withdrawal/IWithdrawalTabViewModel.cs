/*
 * Withdrawal tab holding live and demo withdrawal view models, with EnvironmentType telling which
 * environment applies, plus validation and web view container roles.
 */
using JetBrains.Annotations;
using Mobile.Domain.Account;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.WebView;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    public interface IWithdrawalTabViewModel : ITabViewModel, IViewModelWithValidation, IWebViewContainer
    {
        [NotNull] IWithdrawalLiveViewModel WithdrawalLiveViewModel { get; }
        [NotNull] IWithdrawalDemoViewModel WithdrawalDemoViewModel { get; }
        EnvironmentType EnvironmentType { get; }
    }
}
