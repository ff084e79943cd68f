/*
 * Deposit tab holding both a live and a demo deposit view model, with EnvironmentType telling
 * which environment applies, plus validation and web view container roles.
 */
using JetBrains.Annotations;
using Mobile.Domain.Account;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.WebView;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    public interface IDepositTabViewModel : ITabViewModel, IViewModelWithValidation, IWebViewContainer
    {
        [NotNull] IDepositLiveViewModel DepositLiveViewModel { get; }
        [NotNull] IDepositDemoViewModel DepositDemoViewModel { get; }
        EnvironmentType EnvironmentType { get; }
    }
}
